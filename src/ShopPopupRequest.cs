/// <summary>
/// Asks for ShopPopup at a tab: always dismissable, with the modal background, hiding no HUD
/// region.
/// </summary>
public class ShopPopupRequest : PopupRequest
{
	public ShopPopupRequest(CIGEnums.ShopMenuTabs tab, bool enqueue, bool firstInQueue) : base(typeof(ShopPopup), enqueue, true, true, firstInQueue, CIGEnums.HUDRegionType.None)
	{
		Tab = tab;
	}

	public CIGEnums.ShopMenuTabs Tab { get; private set; }
}
