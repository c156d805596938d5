/*
 * Holds the info, open, unlock and move buttons shown over an island and sets all four up in one
 * call. Each button gets a flag and a click action. The open, unlock and move buttons are also
 * shown or hidden as a whole.
 */
using System;
using UnityEngine;

namespace CIG
{
    public class IslandButtonsOverlay : Overlay
    {
        [SerializeField]
        private OverlayButton _infoButton;

        [SerializeField]
        private OverlayButton _openButton;

        [SerializeField]
        private OverlayButton _unlockButton;
        public OverlayButton UnlockButton { get { return _unlockButton; } }

        [SerializeField]
        private OverlayButton _moveButton;

        public OverlayButton OpenButton { get { return _openButton; } }

        /// <summary>
        /// The info button is never hidden here. For unlock and move, one flag goes to
        /// OverlayButton.Initialize and a separate flag decides visibility, so the two can differ.
        /// For open, the same flag is used for both.
        /// </summary>
        public void Initialize(bool infoActive, Action infoAction, bool openActive, Action openAction, bool unlockEnabled, bool unlockActive, Action unlockAction, bool moveEnabled, bool moveActive, Action moveAction)
        {
            _infoButton.Initialize(infoActive, infoAction);

            _openButton.Initialize(openActive, openAction);
            _openButton.gameObject.SetActive(openActive);

            UnlockButton.Initialize(unlockEnabled, unlockAction);
            UnlockButton.gameObject.SetActive(unlockActive);

            _moveButton.Initialize(moveEnabled, moveAction);
            _moveButton.gameObject.SetActive(moveActive);
        }
    }
}
