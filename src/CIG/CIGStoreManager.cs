using System;
using System.Collections.Generic;
using AppStoreSdk;
using IXBERO.Core;
using UnityEngine;

namespace CIG
{
	/// <summary>
	/// The store's product catalog.
	/// </summary>
	public class TOCIStore
	{
		private readonly List<TOCIStoreProduct> _products;

		public TOCIStore(List<TOCIStoreProduct> products)
		{
			_products = products;
		}

		public TOCIStoreProduct FindProduct(Predicate<TOCIStoreProduct> match)
		{
			return _products.Find(match);
		}
	}

	/// <summary>
	/// Buys products from the app store and hands each paid one to the consumer of its category.
	/// </summary>
	public class PurchaseHandler
	{
		private readonly Dictionary<CIGEnums.StoreProductCategory, IProductConsumer> _consumers = new Dictionary<CIGEnums.StoreProductCategory, IProductConsumer>();

		public void SetConsumer(CIGEnums.StoreProductCategory category, IProductConsumer consumer)
		{
			_consumers[category] = consumer;
		}

		/// <summary>
		/// The callback, when given, hears whether the product was paid.
		/// </summary>
		public void InitiatePurchase(TOCIStoreProduct product, Action<bool> callback)
		{
			AppStore.Purchase(product.Identifier, paid =>
			{
				if (paid && _consumers.TryGetValue(product.Category, out var consumer))
				{
					consumer.ConsumeProduct(product);
					consumer.FireProductConsumedEvent(product);
				}
				callback?.Invoke(paid);
			});
		}
	}

	public class CIGStoreManager : SingletonMonobehaviour<CIGStoreManager>
	{
		[SerializeField] private List<TOCIStoreProduct> _products;

		public TOCIStore Store { get; private set; }

		public PurchaseHandler PurchaseHandler { get; private set; }

		/// <summary>
		/// Opens the catalog and hands the starter deals to their manager.
		/// </summary>
		public void Initialize(StarterDealsManager starterDealsManager)
		{
			Store = new TOCIStore(_products);
			PurchaseHandler = new PurchaseHandler();
			PurchaseHandler.SetConsumer(CIGEnums.StoreProductCategory.StarterDeal, starterDealsManager);
		}
	}
}
