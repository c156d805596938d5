namespace IXBERO.Core
{
	/// <summary>
	/// A plain object made on first use and shared afterwards.
	/// </summary>
	public static class Singleton<T> where T : new()
	{
		private static T _instance;

		public static T Instance => _instance != null ? _instance : (_instance = new T());
	}
}
