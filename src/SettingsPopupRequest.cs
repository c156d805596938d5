/// <summary>
/// Requests SettingsPopup with no arguments. It passes the same four flags (true, true, true,
/// false) and the same twelve OR-ed HUD regions as the warehouse request.
/// </summary>
public class SettingsPopupRequest : PopupRequest
{
    public SettingsPopupRequest() : base(typeof(SettingsPopup), true, true, true, false,
        CIGEnums.HUDRegionType.Quests |
        CIGEnums.HUDRegionType.ShopButton |
        CIGEnums.HUDRegionType.RoadsButton |
        CIGEnums.HUDRegionType.MapButton |
        CIGEnums.HUDRegionType.MinigamesButton |
        CIGEnums.HUDRegionType.LeaderboardButton |
        CIGEnums.HUDRegionType.SocialButton |
        CIGEnums.HUDRegionType.SettingsButton |
        CIGEnums.HUDRegionType.MagnifyingGlassButton |
        CIGEnums.HUDRegionType.UpgradesButton |
        CIGEnums.HUDRegionType.KeyDealsButton |
        CIGEnums.HUDRegionType.WarehouseButton)
    { }
}
