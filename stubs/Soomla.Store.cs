// Stand-in for the Soomla Store in-app billing library (not the real library): only the members
// the game's scripts call, written from those calls. The market here always answers unpaid:
// StoreInventory.BuyItem logs that the purchase was not paid and never raises
// StoreEvents.OnMarketPurchase. Nothing in this file can turn a purchase paid.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	/// <summary>The game's description of what its store sells.</summary>
	public interface IStoreAssets
	{
		int GetVersion ();

		VirtualCurrency[] GetCurrencies ();

		VirtualGood[] GetGoods ();

		VirtualCurrencyPack[] GetCurrencyPacks ();

		VirtualCategory[] GetCategories ();
	}

	/// <summary>How an item is paid for.</summary>
	public class PurchaseType
	{
	}

	/// <summary>A product sold in the platform's market for real money.</summary>
	public class MarketItem
	{
		public enum Consumable
		{
			NONCONSUMABLE,
			CONSUMABLE,
			SUBSCRIPTION
		}

		public string ProductId;
		public Consumable consumable;
		public double price;

		public MarketItem (string productId, Consumable consumable, double price)
		{
			ProductId = productId;
			this.consumable = consumable;
			this.price = price;
		}
	}

	/// <summary>Paid for through the market with the given product.</summary>
	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;

		public PurchaseWithMarket (string productId, double price)
			: this (new global::Soomla.Store.MarketItem (productId, global::Soomla.Store.MarketItem.Consumable.CONSUMABLE, price))
		{
		}

		public PurchaseWithMarket (MarketItem marketItem)
		{
			MarketItem = marketItem;
		}
	}

	public class PurchasableVirtualItem
	{
		public string ID { get; private set; }

		public string Name { get; private set; }

		public string Description { get; private set; }

		public PurchaseType PurchaseType { get; private set; }

		protected PurchasableVirtualItem (string name, string description, string itemId, PurchaseType purchaseType)
		{
			Name = name;
			Description = description;
			ID = itemId;
			PurchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood (string name, string description, string itemId, PurchaseType purchaseType)
			: base (name, description, itemId, purchaseType)
		{
		}
	}

	/// <summary>A good that can be bought again and again.</summary>
	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG (string name, string description, string itemId, PurchaseType purchaseType)
			: base (name, description, itemId, purchaseType)
		{
		}
	}

	/// <summary>A good bought once and kept.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG (string name, string description, string itemId, PurchaseType purchaseType)
			: base (name, description, itemId, purchaseType)
		{
		}
	}

	public class VirtualCurrency
	{
	}

	public class VirtualCurrencyPack
	{
	}

	public class VirtualCategory
	{
	}

	public static class StoreEvents
	{
		/// <summary>
		/// Raised by the real library when the market reports a paid purchase. Nothing in the
		/// stand-ins or the game raises it; only a test may call it.
		/// </summary>
		public static System.Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
	}

	public static class SoomlaStore
	{
		/// <summary>The assets given to Initialize; null before it.</summary>
		public static IStoreAssets Assets { get; private set; }

		public static void Initialize (IStoreAssets storeAssets)
		{
			Assets = storeAssets;
			int goods = 0;
			if (storeAssets != null && storeAssets.GetGoods () != null) {
				goods = storeAssets.GetGoods ().Length;
			}
			Debug.Log ("SoomlaStore (stand-in): initialised with " + goods + " goods");
		}
	}

	public static class StoreInventory
	{
		public static void BuyItem (string itemId)
		{
			if (SoomlaStore.Assets == null) {
				Debug.LogError ("StoreInventory (stand-in): the store is not initialised; cannot buy " + itemId);
				return;
			}
			VirtualGood good = null;
			VirtualGood[] goods = SoomlaStore.Assets.GetGoods ();
			if (goods != null) {
				foreach (VirtualGood candidate in goods) {
					if (candidate != null && candidate.ID == itemId) {
						good = candidate;
						break;
					}
				}
			}
			if (good == null) {
				Debug.LogError ("StoreInventory (stand-in): no good with id " + itemId);
				return;
			}
			string product = "(none)";
			PurchaseWithMarket market = good.PurchaseType as PurchaseWithMarket;
			if (market != null && market.MarketItem != null) {
				product = market.MarketItem.ProductId;
			}
			// Asking the market: the stand-in market always answers unpaid, so
			// StoreEvents.OnMarketPurchase is not raised.
			Debug.Log ("StoreInventory (stand-in): asked the market for " + itemId + " (product " + product
				+ "); the purchase was not paid");
		}
	}
}
