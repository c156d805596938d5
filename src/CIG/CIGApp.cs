using UnityEngine;

namespace CIG
{
	/// <summary>
	/// The app: it starts the game's managers, saves the game when the app quits, and can end the app.
	/// </summary>
	public class CIGApp : MonoBehaviour
	{
		public static void ForceQuit()
		{
			Application.Quit();
		}

		/// <summary>
		/// Initializes the managers of the loaded scene, in order.
		/// </summary>
		private void Start()
		{
			var gameStats = CIGGameStats.Instance;
			gameStats.Initialize();
			var gameState = CIGGameState.Instance;
			gameState.Initialize();
			var storeManager = CIGStoreManager.Instance;
			storeManager.Initialize(StarterDealsManager.Instance);
			var popupManager = PopupManager.Instance;
			popupManager.Initialize();
			var tutorialManager = CIGTutorialManager.Instance;
			tutorialManager.Initialize(popupManager, CIGIslandsManager.Instance);
			StarterDealsManager.Instance.Initialize(gameState, storeManager, tutorialManager);
			MinigamesManager.Instance.Initialize(gameStats, gameState);
		}

		private void OnApplicationQuit()
		{
			StorageController.Save();
		}
	}
}
