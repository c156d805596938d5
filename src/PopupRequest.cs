using System;

/// <summary>
/// Asks PopupManager for the popup of PopupType, with how it is to be shown.
/// </summary>
public class PopupRequest
{
	public PopupRequest(Type popupType, bool enqueue, bool dismissable, bool showModalBackground, bool firstInQueue, CIGEnums.HUDRegionType hiddenHudRegion)
	{
		PopupType = popupType;
		Enqueue = enqueue;
		Dismissable = dismissable;
		ShowModalBackground = showModalBackground;
		FirstInQueue = firstInQueue;
		HiddenHudRegion = hiddenHudRegion;
	}

	public Type PopupType { get; private set; }
	public bool Enqueue { get; private set; }
	public bool Dismissable { get; private set; }
	public bool ShowModalBackground { get; private set; }
	public bool FirstInQueue { get; private set; }
	public CIGEnums.HUDRegionType HiddenHudRegion { get; private set; }

	public virtual bool IsValid => true;
}
