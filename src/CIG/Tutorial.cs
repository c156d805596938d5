namespace CIG
{
	/// <summary>
	/// A tutorial that shows itself through the manager's dialog while it can, and stores that it is
	/// finished.
	/// </summary>
	public abstract class Tutorial
	{
		private const string FinishedKey = "finished";

		private readonly StorageDictionary _storage;
		protected readonly CIGTutorialManager _tutorialManager;
		protected readonly CIGIslandsManager _islandsManager;
		protected readonly WorldMap _worldMap;
		protected readonly PopupManager _popupManager;
		private bool _begun;

		protected Tutorial(StorageDictionary storage, CIGTutorialManager tutorialManager, CIGIslandsManager islandsManager, WorldMap worldMap, PopupManager popupManager)
		{
			_storage = storage;
			_tutorialManager = tutorialManager;
			_islandsManager = islandsManager;
			_worldMap = worldMap;
			_popupManager = popupManager;
		}

		public abstract CIGEnums.TutorialType TutorialType { get; }

		public bool IsFinished => _storage.Get(FinishedKey, false);

		protected virtual bool CanShow => _begun && !IsFinished;

		/// <summary>
		/// Starts the tutorial, unless its storage says it is finished.
		/// </summary>
		public virtual void Begin()
		{
			if (IsFinished)
				return;

			_begun = true;
			UpdateTutorialVisibility();
		}

		public void UpdateTutorialVisibility()
		{
			if (CanShow)
				Show();
			else
				_tutorialManager.Dialog.Hide();
		}

		protected abstract void Show();

		protected void Finish()
		{
			_storage.Set(FinishedKey, true);
			_begun = false;
			_tutorialManager.Dialog.Hide();
			_tutorialManager.OnTutorialFinished(this);
		}
	}
}
