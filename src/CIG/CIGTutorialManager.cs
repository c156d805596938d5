/*
 * Owns the initial tutorial. Initialize stores its progress in GameRoot under CIGTutorialManager,
 * then Initial, hides the dialog and begins it. Every popup opened or closed then makes the
 * tutorial show or hide its dialog again. Finishing is announced through TutorialFinishedEvent.
 */
using IXBERO.Core;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// Runs the initial tutorial until it is finished; its dialogs wait while a popup is open.
	/// </summary>
	public class CIGTutorialManager : SingletonMonobehaviour<CIGTutorialManager>
	{
		public delegate void TutorialFinishedEventHandler(CIGEnums.TutorialType tutorialType);
		public event TutorialFinishedEventHandler TutorialFinishedEvent;

		private const string StorageKey = "CIGTutorialManager";

		[SerializeField] private TutorialDialog _dialog;
		[SerializeField] private WorldMap _worldMap;

		private PopupManager _popupManager;
		private Tutorial _initialTutorial;

		public TutorialDialog Dialog => _dialog;

		/// <summary>
		/// Reads _initialTutorial, so this is only valid after Initialize.
		/// </summary>
		public bool InitialTutorialFinished => _initialTutorial.IsFinished;

		public void Initialize(PopupManager popupManager, CIGIslandsManager islandsManager)
		{
			_popupManager = popupManager;
			_popupManager.PopupOpenedEvent += OnPopupChanged;
			_popupManager.PopupClosedEvent += OnPopupChanged;

			var storage = StorageController.GameRoot.GetStorageDict(StorageKey).GetStorageDict(CIGEnums.TutorialType.Initial.ToString());
			_initialTutorial = new InitialTutorial(storage, this, islandsManager, _worldMap, popupManager);
			// Hidden first so that a finished tutorial, whose Begin returns at once, leaves no
			// dialog showing.
			_dialog.Hide();
			_initialTutorial.Begin();
		}

		public void OnTutorialFinished(Tutorial tutorial)
		{
			TutorialFinishedEvent?.Invoke(tutorial.TutorialType);
		}

		protected override void OnDestroy()
		{
			// Null when Initialize never ran, so there is nothing to unsubscribe.
			if (_popupManager != null)
			{
				_popupManager.PopupOpenedEvent -= OnPopupChanged;
				_popupManager.PopupClosedEvent -= OnPopupChanged;
			}

			base.OnDestroy();
		}

		private void OnPopupChanged(Popup popup)
		{
			_initialTutorial.UpdateTutorialVisibility();
		}
	}
}
