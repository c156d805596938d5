using System;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// A product of the store's catalog and what buying it gives.
	/// </summary>
	[Serializable]
	public class TOCIStoreProduct
	{
		[SerializeField] private string _identifier;
		[SerializeField] private string _formattedPrice;
		[SerializeField] private CIGEnums.StoreProductCategory _category;
		[SerializeField] private LanvoRix.Currencies _currencies;
		[SerializeField] private int _levelCount;
		/// <summary>
		/// Only read for products of the StarterDeal category.
		/// </summary>
		[SerializeField] private CIGEnums.StarterDealType _starterDealType;

		public string Identifier => _identifier;
		public string FormattedPrice => _formattedPrice;
		public CIGEnums.StoreProductCategory Category => _category;
		public LanvoRix.Currencies Currencies => _currencies;
		public int LevelCount => _levelCount;

		public CIGEnums.StarterDealType? ProductStarterDealType => _category == CIGEnums.StoreProductCategory.StarterDeal ? _starterDealType : (CIGEnums.StarterDealType?)null;

		public bool IsStarterDealOfType(CIGEnums.StarterDealType type)
		{
			return ProductStarterDealType == type;
		}
	}
}
