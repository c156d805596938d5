/// <summary>
/// Requests StarterDealsPopup with the same flags and HUD regions as the warehouse request, and
/// makes validity depend on the starter deals state.
/// </summary>
public class StarterDealsPopupRequest : PopupRequest
{
    public StarterDealsPopupRequest() : base(typeof(StarterDealsPopup), true, true, true, false,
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
    
    /// <summary>
    /// The request is valid only while the deals window is open and at least one pack is still
    /// unbought.
    /// </summary>
    public override bool IsValid => StarterDealsManager.Instance.IsActiveAndAvailable;
}
