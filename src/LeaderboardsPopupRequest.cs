/// <summary>
/// Requests LeaderboardsPopup with the same four flags and twelve HUD regions as the warehouse
/// request, and also carries an optional tab.
/// </summary>
public class LeaderboardsPopupRequest : PopupRequest
{
    public LeaderboardsPopupRequest(LeaderboardsPopup.Tab? tab = null) : base(typeof(LeaderboardsPopup), true, true, true, false,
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
    {
        // Stored as given; leaving out the argument keeps Tab null.
        Tab = tab;
    }
    
    /// <summary>
    /// Set only through the constructor.
    /// </summary>
    public LeaderboardsPopup.Tab? Tab { get; private set; }
}
