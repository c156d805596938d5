/*
 * Steps a tutorial through a fixed list of localized advisor dialogs, one per continue click.
 * Begin resets the index to zero, Show displays the current dialog through the tutorial manager
 * with OnContinueClicked as its callback, and each click advances the index. Past the last dialog
 * the tutorial finishes; otherwise UpdateTutorialVisibility is called for the next one.
 */
namespace CIG
{
    public abstract class DialogTutorial : Tutorial
    {
        private readonly CIG.Translation.ILocalizedString[] _dialogs;
        private readonly TutorialDialog.AdvisorPositionType _position;
        private int                                         _dialogIndex;

        protected DialogTutorial(StorageDictionary storage, CIGTutorialManager tutorialManager, CIGIslandsManager islandsManager,
                                 WorldMap worldMap, PopupManager popupManager, CIG.Translation.ILocalizedString[] dialogs,
                                 TutorialDialog.AdvisorPositionType position)
            : base(storage, tutorialManager, islandsManager, worldMap, popupManager)
        {
            _dialogs     = dialogs;
            _position = position;
            _dialogIndex = 0;
        }

        /// <summary>
        /// Holds the dialog back while any popup is open.
        /// </summary>
        protected override bool CanShow => base.CanShow && !_popupManager.IsShowingPopup;

        public override void Begin()
        {
            _dialogIndex = 0;
            base.Begin();
        }

        protected override void Show()
        {
            _tutorialManager.Dialog.Show(_dialogs[_dialogIndex], _position, true, true, OnContinueClicked);
        }

        private void OnContinueClicked()
        {
            _dialogIndex++;

            if (_dialogIndex >= _dialogs.Length)
            {
                Finish();
            }
            else
            {
                UpdateTutorialVisibility();
            }
        }
    }
}
