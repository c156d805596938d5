using System;

namespace CIG
{
	public static class Device
	{
		private const string UserKeyKey = "UserKey";

		/// <summary>
		/// A key made once per install and kept for it.
		/// </summary>
		public static string UserKey
		{
			get
			{
				var key = StorageController.ForeverRoot.Get<string>(UserKeyKey, null);
				if (key == null)
					StorageController.ForeverRoot.Set(UserKeyKey, key = Guid.NewGuid().ToString("N"));
				return key;
			}
		}
	}
}
