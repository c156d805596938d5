using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dark layer behind popups, shown while any popup that asked for it is open.
/// </summary>
public class ModalBackground : MonoBehaviour
{
	private readonly HashSet<Popup> _popups = new HashSet<Popup>();

	public void Initialize()
	{
		_popups.Clear();
		gameObject.SetActive(false);
	}

	public void Show(Popup popup)
	{
		_popups.Add(popup);
		gameObject.SetActive(true);
	}

	public void Hide(Popup popup)
	{
		_popups.Remove(popup);
		gameObject.SetActive(_popups.Count > 0);
	}
}
