// Stand-in for the Soomla store (Soomla, Soomla.Store), a billing service. Its virtual economy does
// the real work: items, prices, balances (kept in PlayerPrefs, as the store's local storage),
// purchases with coins and the store's events. Market billing answers unpaid; only a test's own
// call may set billingPays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Soomla
{
	public abstract class SoomlaEntity
	{
		public string ID;
		public string Name;
		public string Description;
	}
}

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public abstract class VirtualItem : SoomlaEntity
	{
		protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ID = itemId; }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	/// <summary>Owned once and for good: its balance stays at 1.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public abstract class PurchaseType
	{
		public abstract string GetPrice();
	}

	public class PurchaseWithVirtualItem : PurchaseType
	{
		public string TargetItemId;
		public int Amount;
		public PurchaseWithVirtualItem(string targetItemId, int amount) { TargetItemId = targetItemId; Amount = amount; }
		public override string GetPrice() => Amount.ToString();
	}

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem(productId, price); }
		public override string GetPrice() => MarketItem.MarketPriceAndCurrency;
	}

	public class MarketItem
	{
		public string ProductId;
		public double Price;
		public MarketItem(string productId, double price) { ProductId = productId; Price = price; }
		public string MarketPriceAndCurrency => "$" + Price.ToString("0.00", CultureInfo.InvariantCulture);
	}

	public class InsufficientFundsException : Exception
	{
		public InsufficientFundsException(string itemId) : base("not enough " + itemId) { }
	}

	public static class SoomlaStore
	{
		/// <summary>
		/// billingPays has no counterpart in Soomla. While it is false, a market purchase here
		/// raises OnMarketPurchaseCancelled at once instead of opening the platform's billing.
		/// </summary>
		public static bool billingPays;

		public static bool Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.items.Clear();
			foreach (VirtualItem item in storeAssets.GetCurrencies().Concat<VirtualItem>(storeAssets.GetGoods()).Concat(storeAssets.GetCurrencyPacks()))
				StoreInfo.items[item.ID] = item;
			return true;
		}
	}

	public static class StoreInfo
	{
		internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();

		/// <summary>
		/// An unknown ID throws KeyNotFoundException from the dictionary here, where Soomla throws
		/// its VirtualItemNotFoundException.
		/// </summary>
		public static VirtualItem GetItemByItemId(string itemId) => items[itemId];

		public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId) =>
			items.Values.OfType<PurchasableVirtualItem>().First(i => i.PurchaseType is PurchaseWithMarket m && m.MarketItem.ProductId == productId);
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged = delegate { };
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged = delegate { };
	}

	public static class StoreInventory
	{
		static string Key(string itemId) => "balance." + itemId;

		/// <summary>
		/// Balances live in PlayerPrefs here, so Engine.Reset's DeleteAll wipes them; Soomla keeps
		/// them in its own storage.
		/// </summary>
		public static int GetItemBalance(string itemId) => UnityEngine.PlayerPrefs.GetInt(Key(itemId));

		/// <summary>A currency pack gives its currency; a lifetime good stays at 1.</summary>
		public static void GiveItem(string itemId, int amount)
		{
			VirtualItem item = StoreInfo.GetItemByItemId(itemId);
			if (item is VirtualCurrencyPack pack) GiveItem(pack.CurrencyItemId, pack.CurrencyAmount * amount);
			else SetBalance(item, item is LifetimeVG ? 1 : GetItemBalance(itemId) + amount, amount);
		}

		public static void TakeItem(string itemId, int amount)
		{
			SetBalance(StoreInfo.GetItemByItemId(itemId), Math.Max(0, GetItemBalance(itemId) - amount), -amount);
		}

		static void SetBalance(VirtualItem item, int balance, int amountAdded)
		{
			UnityEngine.PlayerPrefs.SetInt(Key(item.ID), balance);
			if (item is VirtualCurrency currency)
				StoreEvents.OnCurrencyBalanceChanged(currency, balance, amountAdded);
			else
				StoreEvents.OnGoodBalanceChanged((VirtualGood)item, balance, amountAdded);
		}

		/// <summary>Coins are taken, or InsufficientFundsException thrown; a market item goes to billing.</summary>
		public static void BuyItem(string itemId)
		{
			var item = (PurchasableVirtualItem)StoreInfo.GetItemByItemId(itemId);
			if (item is LifetimeVG && GetItemBalance(itemId) > 0) return;
			if (item.PurchaseType is PurchaseWithVirtualItem price) {
				if (GetItemBalance(price.TargetItemId) < price.Amount) throw new InsufficientFundsException(price.TargetItemId);
				TakeItem(price.TargetItemId, price.Amount);
				GiveItem(itemId, 1);
			} else if (!SoomlaStore.billingPays) {
				StoreEvents.OnMarketPurchaseCancelled(item);
				return;
			} else {
				// The market item is given and OnMarketPurchase is raised inside BuyItem itself,
				// where Soomla completes a market purchase later, from billing callbacks.
				GiveItem(itemId, 1);
				StoreEvents.OnMarketPurchase(item, "", new Dictionary<string, string>());
			}
			StoreEvents.OnItemPurchased(item, "");
		}
	}
}
