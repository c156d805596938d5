/// <summary>
/// Requests PromoPopup with no arguments. It passes the base the same four flags (true, true, true,
/// false) and the same twelve HUD regions as the warehouse request.
/// </summary>
public class PromoPopupRequest : PopupRequest
{
	public PromoPopupRequest() : base(typeof(PromoPopup), true, true, true, false,
		    CIGEnums.HUDRegionType.Quests |
			CIGEnums.HUDRegionType.ShopButton |
			CIGEnums.HUDRegionType.RoadsButton |
			CIGEnums.HUDRegionType.MapButton |
			CIGEnums.HUDRegionType.MinigamesButton |
			CIGEnums.HUDRegionType.LeaderboardButton|
			CIGEnums.HUDRegionType.SocialButton |
			CIGEnums.HUDRegionType.SettingsButton |
			CIGEnums.HUDRegionType.MagnifyingGlassButton |
			CIGEnums.HUDRegionType.UpgradesButton |
			CIGEnums.HUDRegionType.KeyDealsButton |
			CIGEnums.HUDRegionType.WarehouseButton)
	{ }
}
