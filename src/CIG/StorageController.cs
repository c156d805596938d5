namespace CIG
{
	/// <summary>
	/// The storage roots, held in memory: GameRoot for the game's progress, ForeverRoot for what
	/// belongs to the install.
	/// </summary>
	public static class StorageController
	{
		public static StorageDictionary GameRoot { get; } = new StorageDictionary();

		public static StorageDictionary ForeverRoot { get; } = new StorageDictionary();
	}
}
