/*
 * Carries the chest type and store product that TreasureChestInfoPopup reads when it opens. It
 * binds the request to that popup type with a fixed set of HUD regions combined as bit flags.
 */
namespace CIG
{
	public class TreasureChestInfoPopupRequest : PopupRequest
	{
		public CIGEnums.TreasureChestType ChestType { get; private set; }
		public TOCIStoreProduct Product { get; private set; }

		public TreasureChestInfoPopupRequest(CIGEnums.TreasureChestType chestType, TOCIStoreProduct product) : base(typeof(TreasureChestInfoPopup), true, true, true, false,
			CIGEnums.HUDRegionType.Quests | CIGEnums.HUDRegionType.ShopButton | CIGEnums.HUDRegionType.RoadsButton | CIGEnums.HUDRegionType.MapButton |
			CIGEnums.HUDRegionType.MinigamesButton | CIGEnums.HUDRegionType.LeaderboardButton | CIGEnums.HUDRegionType.SocialButton | CIGEnums.HUDRegionType.SettingsButton |
			CIGEnums.HUDRegionType.MagnifyingGlassButton | CIGEnums.HUDRegionType.UpgradesButton | CIGEnums.HUDRegionType.KeyDealsButton | CIGEnums.HUDRegionType.WarehouseButton)
		{
			ChestType = chestType;
			Product = product;
		}
	}
}
