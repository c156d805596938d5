namespace CIG
{
	/// <summary>
	/// The wheel of fortune minigame, with its state in its own storage section.
	/// </summary>
	public class WheelOfFortune
	{
		private readonly StorageDictionary _storage;
		private readonly CIGGameStats _gameStats;
		private readonly CIGGameState _gameState;
		private readonly WheelOfFortuneData _data;

		public WheelOfFortune(StorageDictionary storage, CIGGameStats gameStats, CIGGameState gameState, WheelOfFortuneData data)
		{
			_storage = storage;
			_gameStats = gameStats;
			_gameState = gameState;
			_data = data;
		}

		public bool CanAffordNormalCost => _gameState.CanAfford(_data.NormalCost);
	}
}
