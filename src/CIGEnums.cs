/*
 * Gathers the game's enums in one static class, named as CIGEnums.X. HUDRegionType is the only
 * flag set; the others are plain value lists, some with one member or none.
 */
using System;

public static class CIGEnums
{
	/// <summary>
	/// One flag bit a HUD region, so a popup can hide several at once.
	/// </summary>
	[Flags]
	public enum HUDRegionType
	{
		/// <summary>
		/// The identity for combining: HUDRegionUpdater starts from None and ors in each popup's
		/// regions.
		/// </summary>
		None = 0,
		Level = 1 << 0,
		CurrencyBars = 1 << 1,
		PopulationBars = 1 << 2,
		Quests = 1 << 3,
		ShopButton = 1 << 4,
		RoadsButton = 1 << 5,
		MapButton = 1 << 6,
		MinigamesButton = 1 << 7,
		LeaderboardButton = 1 << 8,
		SocialButton = 1 << 9,
		SettingsButton = 1 << 10,
		MagnifyingGlassButton = 1 << 11,
		UpgradesButton = 1 << 12,
		KeyDealsButton = 1 << 13,
		/// <summary>
		/// Bit 14 is the last of fifteen bits. HUDRegionUpdater shows or hides its i-th object by
		/// bit i, so a new region takes bit 15 and needs an object at index 15.
		/// </summary>
		WarehouseButton = 1 << 14
	}

	public enum TreasureChestType
	{
	}

	public enum CurrencySpriteSize
	{
		Medium
	}

	public enum UISpriteType
	{
		LevelUpSmall,
		XPPackSmall,
		QuestionMark,
		RedCross
	}

	public enum ShopMenuTabs
	{
		Chests
	}

	public enum ShopType
	{
		Shop_cash,
		Shop_cashSale,
		Shop_gold,
		Shop_goldSale
	}

	public enum StoreProductCategory
	{
		StarterDeal
	}

	public enum StarterDealType
	{
		CashPackDeal,
		GoldPackDeal
	}

	public enum TutorialType
	{
		Initial
	}

	public enum MaterialType
	{
		None,
		UIBuildingProducedGrey
	}

	public enum WalkerBalloonType
	{
	}
}
