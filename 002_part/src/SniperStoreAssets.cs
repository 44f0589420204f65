/*
 * Builds the catalogue that Soomla's store is initialized from. Each item is a static instance
 * made from one of the ID constants above it, and the three Get methods hand those instances back
 * in arrays: one currency, thirty-five goods and three packs. Coin prices are
 * PurchaseWithVirtualItem on COIN_CURRENCY_ITEM_ID, so buying an upgrade, energy or explosive ammo
 * draws down the coin balance. The packs and the three premium goods carry PurchaseWithMarket with
 * a market product ID instead.
 */
using Soomla.Store;

/// <summary>
/// The store's catalogue: the coin currency, the coin packs sold on the market, the three upgrade
/// tracks (levels 1 to 10, bought with coins, each level dearer than the last), energy, explosive
/// ammo and the market goods (master pack, infinite energy, remove ads).
/// </summary>
public class SniperStoreAssets : IStoreAssets {

	/// <summary>
	/// Every coin price and every coin pack names this ID as the item to charge or to credit, and
	/// COIN_CURRENCY is built with it; using the constant everywhere keeps all of them pointing at
	/// the same currency.
	/// </summary>
	public const string COIN_CURRENCY_ITEM_ID = "coin_currency";

	/// <summary>
	/// Item IDs are the keys the store looks goods up by; the trailing number is the level on its
	/// track, 1 to 10, and the same pattern repeats for damage and zoom.
	/// </summary>
	public const string MAGAZINE_SIZE_1_ITEM_ID = "magazine_size_1";
	public const string MAGAZINE_SIZE_2_ITEM_ID = "magazine_size_2";
	public const string MAGAZINE_SIZE_3_ITEM_ID = "magazine_size_3";
	public const string MAGAZINE_SIZE_4_ITEM_ID = "magazine_size_4";
	public const string MAGAZINE_SIZE_5_ITEM_ID = "magazine_size_5";
	public const string MAGAZINE_SIZE_6_ITEM_ID = "magazine_size_6";
	public const string MAGAZINE_SIZE_7_ITEM_ID = "magazine_size_7";
	public const string MAGAZINE_SIZE_8_ITEM_ID = "magazine_size_8";
	public const string MAGAZINE_SIZE_9_ITEM_ID = "magazine_size_9";
	public const string MAGAZINE_SIZE_10_ITEM_ID = "magazine_size_10";

	public const string DAMAGE_1_ITEM_ID = "damage_1";
	public const string DAMAGE_2_ITEM_ID = "damage_2";
	public const string DAMAGE_3_ITEM_ID = "damage_3";
	public const string DAMAGE_4_ITEM_ID = "damage_4";
	public const string DAMAGE_5_ITEM_ID = "damage_5";
	public const string DAMAGE_6_ITEM_ID = "damage_6";
	public const string DAMAGE_7_ITEM_ID = "damage_7";
	public const string DAMAGE_8_ITEM_ID = "damage_8";
	public const string DAMAGE_9_ITEM_ID = "damage_9";
	public const string DAMAGE_10_ITEM_ID = "damage_10";

	public const string ZOOM_1_ITEM_ID = "zoom_1";
	public const string ZOOM_2_ITEM_ID = "zoom_2";
	public const string ZOOM_3_ITEM_ID = "zoom_3";
	public const string ZOOM_4_ITEM_ID = "zoom_4";
	public const string ZOOM_5_ITEM_ID = "zoom_5";
	public const string ZOOM_6_ITEM_ID = "zoom_6";
	public const string ZOOM_7_ITEM_ID = "zoom_7";
	public const string ZOOM_8_ITEM_ID = "zoom_8";
	public const string ZOOM_9_ITEM_ID = "zoom_9";
	public const string ZOOM_10_ITEM_ID = "zoom_10";

	/// <summary>
	/// Energy and explosive bullets are built as SingleUseVG, so each purchase adds one to a
	/// balance that can be spent; the other three here are LifetimeVG.
	/// </summary>
	public const string ENERGY_ITEM_ID = "energy";
	public const string EXPLOSIVE_BULLET_ITEM_ID = "explosive_bullet";
	public const string REMOVE_ADS_ITEM_ID = "remove_ads";
	public const string MASTER_PACK_ITEM_ID = "master_pack";
	public const string INFINITE_ENERGY_ITEM_ID = "infinite_energy";

	/// <summary>
	/// Each pack's ID ends in the number of coins its VirtualCurrencyPack grants.
	/// </summary>
	public const string COINS_PACK_10000_ITEM_ID = "coins_pack_10000";
	public const string COINS_PACK_40000_ITEM_ID = "coins_pack_40000";
	public const string COINS_PACK_100000_ITEM_ID = "coins_pack_100000";

	/// <summary>
	/// A single currency, which every coin price refers back to by COIN_CURRENCY_ITEM_ID.
	/// </summary>
	public VirtualCurrency[] GetCurrencies(){
		return new VirtualCurrency[]{ COIN_CURRENCY };
	}

	/// <summary>
	/// Only goods returned here are registered with the store, so a new good needs its static field
	/// added to this list as well; the thirty upgrades come first, track by track, then the five
	/// other goods.
	/// </summary>
	public VirtualGood[] GetGoods(){
		return new VirtualGood[]{
			MAGAZINE_SIZE_1, MAGAZINE_SIZE_2, MAGAZINE_SIZE_3, MAGAZINE_SIZE_4, MAGAZINE_SIZE_5, MAGAZINE_SIZE_6, MAGAZINE_SIZE_7, MAGAZINE_SIZE_8, MAGAZINE_SIZE_9, MAGAZINE_SIZE_10,
			DAMAGE_1, DAMAGE_2, DAMAGE_3, DAMAGE_4, DAMAGE_5, DAMAGE_6, DAMAGE_7, DAMAGE_8, DAMAGE_9, DAMAGE_10,
			ZOOM_1, ZOOM_2, ZOOM_3, ZOOM_4, ZOOM_5, ZOOM_6, ZOOM_7, ZOOM_8, ZOOM_9, ZOOM_10,
			ENERGY, EXPLOSIVE_BULLET, REMOVE_ADS, MASTER_PACK, INFINITE_ENERGY };
	}

	/// <summary>
	/// The three market packs; the amount of each is credited to the coin currency when it is
	/// bought.
	/// </summary>
	public VirtualCurrencyPack[] GetCurrencyPacks(){
		return new VirtualCurrencyPack[]{ COINS_PACK_10000, COINS_PACK_40000, COINS_PACK_100000 };
	}

	/// <summary>
	/// Display name first, then an empty description, then the ID; every item in this class takes
	/// its arguments in that order.
	/// </summary>
	public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency ("Coins", "", COIN_CURRENCY_ITEM_ID);

	// Coin packs are sold on the market and give that many coins.
	public static VirtualCurrencyPack COINS_PACK_10000 = new VirtualCurrencyPack ("10000 Coins", "", COINS_PACK_10000_ITEM_ID, 10000, COIN_CURRENCY_ITEM_ID, new PurchaseWithMarket ("coin.pack.10000", 0.99));
	/// <summary>
	/// Coins per dollar rise with the pack size: 10000 / 0.99 is about 10101, 40000 / 2.99 about
	/// 13378, and 100000 / 4.99 about 20040.
	/// </summary>
	public static VirtualCurrencyPack COINS_PACK_40000 = new VirtualCurrencyPack ("40000 Coins", "", COINS_PACK_40000_ITEM_ID, 40000, COIN_CURRENCY_ITEM_ID, new PurchaseWithMarket ("coin.pack.40000", 2.99));
	public static VirtualCurrencyPack COINS_PACK_100000 = new VirtualCurrencyPack ("100000 Coins", "", COINS_PACK_100000_ITEM_ID, 100000, COIN_CURRENCY_ITEM_ID, new PurchaseWithMarket ("coin.pack.100000", 4.99));

	// Level 1 is where every track starts; each later level costs 500 coins more than the one before.
	public static VirtualGood MAGAZINE_SIZE_1 = new LifetimeVG ("Magazine Size 1", "", MAGAZINE_SIZE_1_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 0));
	/// <summary>
	/// Level n costs 500 × (n − 1) coins: level 2 is 500 and level 10 is 4500. Buying a whole track
	/// from level 2 to 10 costs 500 × 45 = 22500 coins.
	/// </summary>
	public static VirtualGood MAGAZINE_SIZE_2 = new LifetimeVG ("Magazine Size 2", "", MAGAZINE_SIZE_2_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 500));
	public static VirtualGood MAGAZINE_SIZE_3 = new LifetimeVG ("Magazine Size 3", "", MAGAZINE_SIZE_3_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 1000));
	public static VirtualGood MAGAZINE_SIZE_4 = new LifetimeVG ("Magazine Size 4", "", MAGAZINE_SIZE_4_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 1500));
	public static VirtualGood MAGAZINE_SIZE_5 = new LifetimeVG ("Magazine Size 5", "", MAGAZINE_SIZE_5_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 2000));
	public static VirtualGood MAGAZINE_SIZE_6 = new LifetimeVG ("Magazine Size 6", "", MAGAZINE_SIZE_6_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 2500));
	public static VirtualGood MAGAZINE_SIZE_7 = new LifetimeVG ("Magazine Size 7", "", MAGAZINE_SIZE_7_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 3000));
	public static VirtualGood MAGAZINE_SIZE_8 = new LifetimeVG ("Magazine Size 8", "", MAGAZINE_SIZE_8_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 3500));
	public static VirtualGood MAGAZINE_SIZE_9 = new LifetimeVG ("Magazine Size 9", "", MAGAZINE_SIZE_9_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 4000));
	public static VirtualGood MAGAZINE_SIZE_10 = new LifetimeVG ("Magazine Size 10", "", MAGAZINE_SIZE_10_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 4500));

	/// <summary>
	/// Damage follows the magazine track's prices exactly, level for level.
	/// </summary>
	public static VirtualGood DAMAGE_1 = new LifetimeVG ("Damage 1", "", DAMAGE_1_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 0));
	public static VirtualGood DAMAGE_2 = new LifetimeVG ("Damage 2", "", DAMAGE_2_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 500));
	public static VirtualGood DAMAGE_3 = new LifetimeVG ("Damage 3", "", DAMAGE_3_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 1000));
	public static VirtualGood DAMAGE_4 = new LifetimeVG ("Damage 4", "", DAMAGE_4_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 1500));
	public static VirtualGood DAMAGE_5 = new LifetimeVG ("Damage 5", "", DAMAGE_5_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 2000));
	public static VirtualGood DAMAGE_6 = new LifetimeVG ("Damage 6", "", DAMAGE_6_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 2500));
	public static VirtualGood DAMAGE_7 = new LifetimeVG ("Damage 7", "", DAMAGE_7_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 3000));
	public static VirtualGood DAMAGE_8 = new LifetimeVG ("Damage 8", "", DAMAGE_8_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 3500));
	public static VirtualGood DAMAGE_9 = new LifetimeVG ("Damage 9", "", DAMAGE_9_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 4000));
	public static VirtualGood DAMAGE_10 = new LifetimeVG ("Damage 10", "", DAMAGE_10_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 4500));

	/// <summary>
	/// Zoom repeats the same price schedule, so all three tracks together cost 3 × 22500 = 67500
	/// coins.
	/// </summary>
	public static VirtualGood ZOOM_1 = new LifetimeVG ("Zoom 1", "", ZOOM_1_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 0));
	public static VirtualGood ZOOM_2 = new LifetimeVG ("Zoom 2", "", ZOOM_2_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 500));
	public static VirtualGood ZOOM_3 = new LifetimeVG ("Zoom 3", "", ZOOM_3_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 1000));
	public static VirtualGood ZOOM_4 = new LifetimeVG ("Zoom 4", "", ZOOM_4_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 1500));
	public static VirtualGood ZOOM_5 = new LifetimeVG ("Zoom 5", "", ZOOM_5_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 2000));
	public static VirtualGood ZOOM_6 = new LifetimeVG ("Zoom 6", "", ZOOM_6_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 2500));
	public static VirtualGood ZOOM_7 = new LifetimeVG ("Zoom 7", "", ZOOM_7_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 3000));
	public static VirtualGood ZOOM_8 = new LifetimeVG ("Zoom 8", "", ZOOM_8_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 3500));
	public static VirtualGood ZOOM_9 = new LifetimeVG ("Zoom 9", "", ZOOM_9_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 4000));
	public static VirtualGood ZOOM_10 = new LifetimeVG ("Zoom 10", "", ZOOM_10_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 4500));

	/// <summary>
	/// Energy costs 100 coins a unit; as a single-use good it can be bought again and again, each
	/// purchase adding one.
	/// </summary>
	public static VirtualGood ENERGY = new SingleUseVG ("Energy", "", ENERGY_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 100));
	/// <summary>
	/// An explosive bullet costs 50 coins, so 1000 coins buy 20.
	/// </summary>
	public static VirtualGood EXPLOSIVE_BULLET = new SingleUseVG ("Explosive Bullet", "", EXPLOSIVE_BULLET_ITEM_ID, new PurchaseWithVirtualItem (COIN_CURRENCY_ITEM_ID, 50));

	/// <summary>
	/// The three premium goods are paid for on the market, not with coins. As lifetime goods each
	/// is owned once, and the dotted string is the product ID the market sells it under.
	/// </summary>
	public static VirtualGood REMOVE_ADS = new LifetimeVG ("Remove Ads", "", REMOVE_ADS_ITEM_ID, new PurchaseWithMarket ("remove.ads", 1.99));
	/// <summary>
	/// At 9.99, the dearest market item in the catalogue.
	/// </summary>
	public static VirtualGood MASTER_PACK = new LifetimeVG ("Master Pack", "", MASTER_PACK_ITEM_ID, new PurchaseWithMarket ("master.pack", 9.99));
	public static VirtualGood INFINITE_ENERGY = new LifetimeVG ("Infinite Energy", "", INFINITE_ENERGY_ITEM_ID, new PurchaseWithMarket ("infinite.energy", 3.99));
}
