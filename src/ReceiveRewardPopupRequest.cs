/*
 * Requests ReceiveRewardPopup for one reward and exposes that reward and an optional collect
 * callback as read-only properties.
 */
using System;
using CIG;

public class ReceiveRewardPopupRequest : PopupRequest
{
    /// <summary>
    /// Unlike the fixed requests, the first flag comes from enqueue, which defaults to true, and
    /// the second flag is false. onCollect may be null.
    /// </summary>
    public ReceiveRewardPopupRequest(Reward reward, bool enqueue = true, Action<Reward> onCollect = null) : base(typeof(ReceiveRewardPopup), enqueue, false, true, false,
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
        Reward = reward;
        OnCollect = onCollect;
    }
    
    public Reward Reward { get; private set; }
    public Action<Reward> OnCollect { get; private set; }
}
