/// <summary>
/// Requests RoadSelectionPopup with the flags true, true, false, false. Its HUD region set also
/// includes Level, CurrencyBars and PopulationBars and leaves out MagnifyingGlassButton, unlike the
/// warehouse and settings requests.
/// </summary>
public class RoadSelectionPopupRequest : PopupRequest
{
    public RoadSelectionPopupRequest() : base(typeof(RoadSelectionPopup), true, true, false, false,
        CIGEnums.HUDRegionType.Level |
        CIGEnums.HUDRegionType.CurrencyBars |
        CIGEnums.HUDRegionType.PopulationBars |
        CIGEnums.HUDRegionType.Quests |
        CIGEnums.HUDRegionType.ShopButton |
        CIGEnums.HUDRegionType.RoadsButton |
        CIGEnums.HUDRegionType.MapButton |
        CIGEnums.HUDRegionType.MinigamesButton |
        CIGEnums.HUDRegionType.LeaderboardButton |
        CIGEnums.HUDRegionType.SocialButton |
        CIGEnums.HUDRegionType.SettingsButton |
        CIGEnums.HUDRegionType.UpgradesButton |
        CIGEnums.HUDRegionType.KeyDealsButton |
        CIGEnums.HUDRegionType.WarehouseButton)
    { }
}
