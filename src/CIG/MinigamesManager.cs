/*
 * Singleton that builds the wheel of fortune minigame from saved data. Initialize stores the game
 * stats and state, then creates a WheelOfFortune from a nested storage dictionary, those two
 * objects and the serialized wheel data.
 */
using UnityEngine;
using IXBERO.Core;

namespace CIG
{
    public class MinigamesManager : SingletonMonobehaviour<MinigamesManager>
    {
        [SerializeField]
        private WheelOfFortuneData _wheelOfFortuneData;

        private CIGGameStats _gameStats;
        private CIGGameState _gameState;

        private const string StorageKey = "MinigamesManager";
        private const string WheelOfFortuneKey = "WheelOfFortune";

        public WheelOfFortune WheelOfFortune { get; private set; }
        private StorageDictionary _storage;

        /// <summary>
        /// Reads WheelOfFortune, which stays null until Initialize has run, so reading this earlier
        /// throws.
        /// </summary>
        public bool CanPlay => WheelOfFortune.CanAffordNormalCost;

        public void Initialize(CIGGameStats gameStats, CIGGameState gameState)
        {
            _gameStats = gameStats;
            _gameState = gameState;

            Deserialize();
        }

        protected override void OnDestroy()
        {
            _gameState = null;

            base.OnDestroy();
        }

        /// <summary>
        /// Fetches this manager's dictionary under the game root on first use and caches it for
        /// later reads.
        /// </summary>
        private StorageDictionary Storage => _storage ?? (_storage = StorageController.GameRoot.GetStorageDict(StorageKey));

        private void Deserialize()
        {
            WheelOfFortune = new WheelOfFortune(Storage.GetStorageDict(WheelOfFortuneKey), _gameStats, _gameState, _wheelOfFortuneData);
        }
    }
}
