using IXBERO.Core;

namespace CIG
{
	/// <summary>
	/// Knows which island the player is on, kept in storage.
	/// </summary>
	public class CIGIslandsManager : SingletonMonobehaviour<CIGIslandsManager>
	{
		private const string StorageKey = "CIGIslandsManager";
		private const string CurrentIslandKey = "CurrentIsland";

		public Island CurrentIsland => StorageController.GameRoot.GetStorageDict(StorageKey).Get(CurrentIslandKey, default(Island));
	}
}
