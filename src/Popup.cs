/*
 * Initialize must run before Open or Close: it subscribes to the tweener's stop event and hides
 * the popup. Open keeps the request and plays the tweener. Close marks the popup as closing, then
 * either hides it at once or replays the tweener, whose stop hides it. Each stop is passed on to
 * listeners with the request and whether it was a close.
 */
using UnityEngine;

/// <summary>
/// A window that PopupManager opens for a request. Opening and closing play its tweener; a closing
/// popup deactivates when the tweener stops.
/// </summary>
public class Popup : MonoBehaviour
{
	public delegate void OpenCloseTweenerStoppedPlayingEventHandler(PopupRequest request, bool closing);
	public event OpenCloseTweenerStoppedPlayingEventHandler OpenCloseTweenerStoppedPlayingEvent;

	[SerializeField] private Tweening.Tweener _openCloseTweener;

	private PopupRequest _request;
	private bool _closing;

	public bool IsOpen { get; private set; }

	public void Initialize()
	{
		_openCloseTweener.StoppedPlayingEvent += OnOpenCloseTweenerStoppedPlaying;
		IsOpen = false;
		gameObject.SetActive(false);
	}

	public virtual void Open(PopupRequest request)
	{
		_request = request;
		_closing = false;
		IsOpen = true;
		gameObject.SetActive(true);
		_openCloseTweener.Play();
	}

	public virtual void Close(bool instant)
	{
		IsOpen = false;
		_closing = true;
		if (instant)
		{
			// notify is false, so an instant close raises no stopped event and listeners are not
			// told.
			_openCloseTweener.StopAndReset(false);
			gameObject.SetActive(false);
		}
		else
		{
			_openCloseTweener.Play();
		}
	}

	protected T GetRequest<T>() where T : PopupRequest
	{
		return (T)_request;
	}

	public void OnCloseClicked()
	{
		PopupManager.Instance.ClosePopup(_request, false);
	}

	protected virtual void OnDestroy()
	{
		_openCloseTweener.StoppedPlayingEvent -= OnOpenCloseTweenerStoppedPlaying;
	}

	private void OnOpenCloseTweenerStoppedPlaying(Tweening.Tweener tweener)
	{
		if (_closing)
			gameObject.SetActive(false);
		OpenCloseTweenerStoppedPlayingEvent?.Invoke(_request, _closing);
	}
}
