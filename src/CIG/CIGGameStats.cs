using IXBERO.Core;

namespace CIG
{
	/// <summary>
	/// Counts how often the game has been played, in storage.
	/// </summary>
	public class CIGGameStats : SingletonMonobehaviour<CIGGameStats>
	{
		private const string StorageKey = "CIGGameStats";
		private const string NumberOfTimesPlayedKey = "NumberOfTimesPlayed";

		private StorageDictionary Storage => StorageController.GameRoot.GetStorageDict(StorageKey);

		public int NumberOfTimesPlayed => Storage.Get(NumberOfTimesPlayedKey, 0);

		/// <summary>
		/// Counts this start of the game as one more play.
		/// </summary>
		public void Initialize()
		{
			Storage.Set(NumberOfTimesPlayedKey, NumberOfTimesPlayed + 1);
		}
	}
}
