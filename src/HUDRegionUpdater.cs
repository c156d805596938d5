using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hides HUD regions for popups; a region stays hidden while any popup hides it.
/// </summary>
public class HUDRegionUpdater : MonoBehaviour
{
	/// <summary>
	/// One object per HUDRegionType flag, in the order of the flag bits.
	/// </summary>
	[SerializeField] private GameObject[] _regions;

	private readonly Dictionary<Popup, CIGEnums.HUDRegionType> _hiddenRegions = new Dictionary<Popup, CIGEnums.HUDRegionType>();

	public void RequestHide(Popup popup, CIGEnums.HUDRegionType regions)
	{
		_hiddenRegions[popup] = regions;
		UpdateRegions();
	}

	public void RequestShow(Popup popup)
	{
		_hiddenRegions.Remove(popup);
		UpdateRegions();
	}

	private void UpdateRegions()
	{
		var hidden = CIGEnums.HUDRegionType.None;
		foreach (var regions in _hiddenRegions.Values)
			hidden |= regions;
		for (var i = 0; i < _regions.Length; i++)
			_regions[i].SetActive(((int)hidden & (1 << i)) == 0);
	}
}
