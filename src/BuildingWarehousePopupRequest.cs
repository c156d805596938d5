/// <summary>
/// Describes a request to show BuildingWarehousePopup. The constructor takes no arguments and
/// passes the base PopupRequest the popup type, four fixed flags (true, true, true, false) and
/// twelve HUD region flags combined with bitwise OR into one value.
/// </summary>
public class BuildingWarehousePopupRequest : PopupRequest
{
    public BuildingWarehousePopupRequest() : base(typeof(BuildingWarehousePopup), true, true, true, false,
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
