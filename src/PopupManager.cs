/*
 * Decides when each popup opens and closes: requests either open at once or wait in a queue until
 * no popup is open. Opening records the request, hides a HUD region, shows the modal background
 * and puts the popup on top; closing reverses those steps and raises events. After a close
 * finishes, either at once or when the popup's close tween stops, the next queued request is
 * opened. Initialize must run before any request so every popup is set up and its tween callback
 * is subscribed.
 */
using System;
using System.Collections.Generic;
using CIG;
using IXBERO.Core;
using UnityEngine;

public sealed class PopupManager : SingletonMonobehaviour<PopupManager>
{
    public delegate void PopupOpenedEventHandler(Popup popup);
    public event PopupOpenedEventHandler PopupOpenedEvent;

    private void FirePopupOpenedEvent(Popup popup)
    {
        if (PopupOpenedEvent != null)
        {
            PopupOpenedEvent(popup);
        }
    }

    public delegate void PopupClosedEventHandler(Popup popup);
    public event PopupClosedEventHandler PopupClosedEvent;

    private void FirePopupClosedEvent(Popup popup)
    {
        if (PopupClosedEvent != null)
        {
            PopupClosedEvent(popup);
        }
    }

    /// <summary>
    /// Waiting requests; the front is opened next, and FirstInQueue requests jump to the front.
    /// </summary>
    private readonly LinkedList<PopupRequest> _popupQueue = new LinkedList<PopupRequest>();
    /// <summary>
    /// Open requests in opening order, so the last entry is the topmost popup.
    /// </summary>
    private readonly List<PopupRequest> _openedPopupRequests = new List<PopupRequest>();

    [SerializeField]
    private List<Popup> _popups;
    [SerializeField]
    private ModalBackground _modalBackground;
    [SerializeField]
    private HUDRegionUpdater _hudRegionUpdater;

    public bool IsShowingPopup { get { return _openedPopupRequests.Count > 0; } }
    public Popup TopPopup
    {
        get
        {
            if (IsShowingPopup)
            {
                return GetPopup(_openedPopupRequests[_openedPopupRequests.Count - 1]);
            }
            return null;
        }
    }

    public void Initialize()
    {
        _modalBackground.Initialize();

        for (var i = 0; i < _popups.Count; i++)
        {
            var popup = _popups[i];
            popup.Initialize();
            popup.OpenCloseTweenerStoppedPlayingEvent += OnPopupCloseTweenerStoppedPlaying;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        for (var i = 0; i < _popups.Count; i++)
        {
            var popup = _popups[i];
            // The null check skips popups that Unity has already destroyed during teardown.
            if (popup != null)
            {
                popup.OpenCloseTweenerStoppedPlayingEvent -= OnPopupCloseTweenerStoppedPlaying;
            }
        }
    }

    public void RequestPopup(PopupRequest request)
    {
        // A request that is not Enqueue opens even over popups that are already showing.
        if (!IsShowingPopup || !request.Enqueue)
        {
            OpenPopupNow(request);
        }
        else
        {
            if (request.FirstInQueue)
            {
                _popupQueue.AddFirst(request);
            }
            else
            {
                _popupQueue.AddLast(request);
            }
        }
    }

    public void ClosePopup(PopupRequest request, bool instant)
    {
        var popup = GetPopup(request);
        if (popup != null)
        {
            _hudRegionUpdater.RequestShow(popup);

            if (popup.IsOpen)
            {
                popup.Close(instant);
                _modalBackground.Hide(popup);
                _openedPopupRequests.Remove(request);

                FirePopupClosedEvent(popup);

                // With an animated close, PopupClosed normally runs later from
                // OnPopupCloseTweenerStoppedPlaying when the close tween stops.
                if (instant || _openedPopupRequests.Count == 1)
                {
                    PopupClosed(popup);
                }
            }
            else
            {
                //Should only happen if a popup is attempted to closed before it is opened.
                PopupClosed(popup);
            }
        }
    }

    public void CloseAllPopups(bool instant)
    {
        _popupQueue.Clear();
        CloseAllOpenPopups(instant);
    }

    public void CloseAllOpenPopups(bool instant)
    {
        // Works on a copy because ClosePopup removes entries from _openedPopupRequests while this
        // loop runs.
        var requests = new List<PopupRequest>(_openedPopupRequests);
        for (var i = 0; i < requests.Count; i++)
        {
            ClosePopup(requests[i], instant);
        }
    }

    public bool IsShowingPopupOfType<T>()
        where T : Popup
    {
        for (var i = 0; i < _openedPopupRequests.Count; i++)
        {
            var popup = GetPopup(_openedPopupRequests[i]);
            // Uses is, so subclasses of T also count, unlike the exact type match in GetPopup.
            if (popup is T)
            {
                return true;
            }
        }
        return false;
    }

    private void OpenPopupNow(PopupRequest request)
    {
        // An invalid request is dropped and the queue advances instead. For example, with queue [A
        // invalid, B] and nothing open, A is dequeued, rejected here, and B opens.
        if (!request.IsValid)
        {
            TryOpenNextPopup();
            return;
        }

        var popup = GetPopup(request);
        if (popup == null)
        {
            Debug.LogErrorFormat("The popup type '{0}' from popup request '{1}' could not be found!", request.PopupType.Name, request.GetType().Name);
            return;
        }
        else if (popup.IsOpen)
        {
            Debug.LogWarningFormat("The popup type '{0}' from popup request '{1}' is already open!", request.PopupType.Name, request.GetType().Name);
            return;
        }

        //Keep track of which popups are open
        _openedPopupRequests.Add(request);

        //Show/hide HUD only if something is showing.
        if (request.HiddenHudRegion != CIGEnums.HUDRegionType.None)
        {
            _hudRegionUpdater.RequestHide(popup, request.HiddenHudRegion);
        }
        if (request.ShowModalBackground)
        {
            _modalBackground.Show(popup);
        }

        //Open popup
        popup.Open(request);
        // Moving to the last sibling makes Unity draw this popup above the other popups under the
        // same parent.
        popup.transform.SetAsLastSibling();
        FirePopupOpenedEvent(popup);
    }

    private void TryOpenNextPopup()
    {
        //If no popups are open...
        if (_popupQueue.Count > 0 && _openedPopupRequests.Count <= 0)
        {
            var request = _popupQueue.First.Value;

            //Remove it from queue
            _popupQueue.RemoveFirst();

            //Open it
            OpenPopupNow(request);
        }
    }

    private Popup GetPopup(PopupRequest request)
    {
        // Matches the exact runtime type and returns the first match, so subclasses of the
        // requested type are not found.
        var popup = _popups.Find(p => p.GetType() == request.PopupType);
        if (popup == null)
        {
            Debug.LogErrorFormat("Can't find popup of type {0}", request.PopupType);
        }
        return popup;
    }

    private void PopupClosed(Popup popup)
    {
        TryOpenNextPopup();

        //Analytics
        if (_popupQueue.Count == 0 && _openedPopupRequests.Count == 0)
        {
            Analytics.ScreenView("none");
        }
    }

    /// <summary>
    /// Runs for every popup subscribed in Initialize.
    /// </summary>
    private void OnPopupCloseTweenerStoppedPlaying(PopupRequest request, bool closing)
    {
        // Tween stops that finish an opening animation are ignored; only a finished close advances
        // the queue.
        if (closing)
        {
            var popup = GetPopup(request);
            PopupClosed(popup);
        }
    }
}
