/*
 * Connects the Soomla store to the game's menus. Start subscribes to store events and then
 * initializes the store with SniperStoreAssets, and later balance changes are forwarded to the
 * menu object through SendMessage. Magazine size, damage and zoom upgrades each have ten item IDs:
 * the current level is found by checking balances from level 10 downward, and static tables
 * convert between item ID and level in both directions. Energy, explosive bullets, coins and ad
 * removal are read and changed through StoreInventory. Upgrade labels show coin prices of virtual
 * goods, while pack labels show localized market prices looked up by product ID. Most update
 * methods catch all exceptions, so a missing reference or unknown item stops that update without
 * throwing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Soomla.Store;
using Soomla;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour {

	[Header ("Elementos da UI")]
	public GameObject feedbackCompraNaoConcluida;
	/// <summary>
	/// The three coin pack labels, the master pack label and the infinite energy label show market
	/// prices from GetLocalizedPrice; the three upgrade labels show coin prices from
	/// GetVirtualGoodPrice.
	/// </summary>
	public Text textoPrecoPack10000;
	public Text textoPrecoPack40000;
	public Text textoPrecoPack100000;
	public Text textoPrecoCapacidadeTiro;
	public Text textoPrecoDano;
	public Text textoPrecoZoom;
	public Text textoPrecoMasterPack;
	public Text textoPrecoEnergiaInfinita;
	public GameObject feedBackSemEnergia;

	[Header ("Outros")]
	public GameObject gerenciadorMenu;
	public AudioClip audioCoins;

	/// <summary>
	/// Maps each magazine size upgrade item ID to its level 1-10. The ItemId table below is its
	/// exact inverse, so a new level must be added to both tables or lookups in one direction will
	/// throw.
	/// </summary>
	private static Dictionary<string, int> magazineSizeUpgradesValue;
	private static Dictionary<int, string> magazineSizeUpgradesItemId;
	
	/// <summary>
	/// Same two-way level mapping for damage upgrades; the upgrade getters index both tables
	/// directly.
	/// </summary>
	private static Dictionary<string, int> damageUpgradesValue;
	private static Dictionary<int, string> damageUpgradesItemId;

	/// <summary>
	/// Same two-way level mapping for zoom upgrades.
	/// </summary>
	private static Dictionary<string, int> zoomUpgradesValue;
	private static Dictionary<int, string> zoomUpgradesItemId;


	/// <summary>
	/// The static constructor runs once before the class is first used, so the tables are filled
	/// before any instance's Start or event handler reads them.
	/// </summary>
	static StoreManager(){
		magazineSizeUpgradesValue = new Dictionary<string, int>{
			{SniperStoreAssets.MAGAZINE_SIZE_1_ITEM_ID, 1},
			{SniperStoreAssets.MAGAZINE_SIZE_2_ITEM_ID, 2},
			{SniperStoreAssets.MAGAZINE_SIZE_3_ITEM_ID, 3},
			{SniperStoreAssets.MAGAZINE_SIZE_4_ITEM_ID, 4},
			{SniperStoreAssets.MAGAZINE_SIZE_5_ITEM_ID, 5},
			{SniperStoreAssets.MAGAZINE_SIZE_6_ITEM_ID, 6},
			{SniperStoreAssets.MAGAZINE_SIZE_7_ITEM_ID, 7},
			{SniperStoreAssets.MAGAZINE_SIZE_8_ITEM_ID, 8},
			{SniperStoreAssets.MAGAZINE_SIZE_9_ITEM_ID, 9},
			{SniperStoreAssets.MAGAZINE_SIZE_10_ITEM_ID, 10}
		};

		magazineSizeUpgradesItemId = new Dictionary<int, string>{
			{ 1,      SniperStoreAssets.MAGAZINE_SIZE_1_ITEM_ID },
			{ 2,      SniperStoreAssets.MAGAZINE_SIZE_2_ITEM_ID },
			{ 3,      SniperStoreAssets.MAGAZINE_SIZE_3_ITEM_ID },
			{ 4,      SniperStoreAssets.MAGAZINE_SIZE_4_ITEM_ID },
			{ 5,      SniperStoreAssets.MAGAZINE_SIZE_5_ITEM_ID },
			{ 6,      SniperStoreAssets.MAGAZINE_SIZE_6_ITEM_ID },
			{ 7,      SniperStoreAssets.MAGAZINE_SIZE_7_ITEM_ID },
			{ 8,      SniperStoreAssets.MAGAZINE_SIZE_8_ITEM_ID },
			{ 9,      SniperStoreAssets.MAGAZINE_SIZE_9_ITEM_ID },
			{ 10,      SniperStoreAssets.MAGAZINE_SIZE_10_ITEM_ID }
		};

		 damageUpgradesValue = new Dictionary<string, int>{
			{SniperStoreAssets.DAMAGE_1_ITEM_ID, 1},
			{SniperStoreAssets.DAMAGE_2_ITEM_ID, 2},
			{SniperStoreAssets.DAMAGE_3_ITEM_ID, 3},
			{SniperStoreAssets.DAMAGE_4_ITEM_ID, 4},
			{SniperStoreAssets.DAMAGE_5_ITEM_ID, 5},
			{SniperStoreAssets.DAMAGE_6_ITEM_ID, 6},
			{SniperStoreAssets.DAMAGE_7_ITEM_ID, 7},
			{SniperStoreAssets.DAMAGE_8_ITEM_ID, 8},
			{SniperStoreAssets.DAMAGE_9_ITEM_ID, 9},
			{SniperStoreAssets.DAMAGE_10_ITEM_ID, 10}
		};
		
		damageUpgradesItemId = new Dictionary<int, string>{
			{ 1,      SniperStoreAssets.DAMAGE_1_ITEM_ID },
			{ 2,      SniperStoreAssets.DAMAGE_2_ITEM_ID },
			{ 3,      SniperStoreAssets.DAMAGE_3_ITEM_ID },
			{ 4,      SniperStoreAssets.DAMAGE_4_ITEM_ID },
			{ 5,      SniperStoreAssets.DAMAGE_5_ITEM_ID },
			{ 6,      SniperStoreAssets.DAMAGE_6_ITEM_ID },
			{ 7,      SniperStoreAssets.DAMAGE_7_ITEM_ID },
			{ 8,      SniperStoreAssets.DAMAGE_8_ITEM_ID },
			{ 9,      SniperStoreAssets.DAMAGE_9_ITEM_ID },
			{ 10,      SniperStoreAssets.DAMAGE_10_ITEM_ID }
		};
		
		zoomUpgradesValue = new Dictionary<string, int>{
			{SniperStoreAssets.ZOOM_1_ITEM_ID, 1},
			{SniperStoreAssets.ZOOM_2_ITEM_ID, 2},
			{SniperStoreAssets.ZOOM_3_ITEM_ID, 3},
			{SniperStoreAssets.ZOOM_4_ITEM_ID, 4},
			{SniperStoreAssets.ZOOM_5_ITEM_ID, 5},
			{SniperStoreAssets.ZOOM_6_ITEM_ID, 6},
			{SniperStoreAssets.ZOOM_7_ITEM_ID, 7},
			{SniperStoreAssets.ZOOM_8_ITEM_ID, 8},
			{SniperStoreAssets.ZOOM_9_ITEM_ID, 9},
			{SniperStoreAssets.ZOOM_10_ITEM_ID, 10}
		};
		
		zoomUpgradesItemId = new Dictionary<int, string>{
			{ 1,      SniperStoreAssets.ZOOM_1_ITEM_ID },
			{ 2,      SniperStoreAssets.ZOOM_2_ITEM_ID },
			{ 3,      SniperStoreAssets.ZOOM_3_ITEM_ID },
			{ 4,      SniperStoreAssets.ZOOM_4_ITEM_ID },
			{ 5,      SniperStoreAssets.ZOOM_5_ITEM_ID },
			{ 6,      SniperStoreAssets.ZOOM_6_ITEM_ID },
			{ 7,      SniperStoreAssets.ZOOM_7_ITEM_ID },
			{ 8,      SniperStoreAssets.ZOOM_8_ITEM_ID },
			{ 9,      SniperStoreAssets.ZOOM_9_ITEM_ID },
			{ 10,      SniperStoreAssets.ZOOM_10_ITEM_ID }
		};
	}

	void Awake(){
	}

	/// <summary>
	/// Handlers are attached before Initialize, so balance events raised during or after store
	/// initialization reach this object.
	/// </summary>
	void Start () {
		StoreEvents.OnItemPurchased += onItemPurchased;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled += onPurchaseCancelled;
		StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
		StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
		SoomlaStore.Initialize (new SniperStoreAssets ());

		// The inspector value of audioCoins is replaced by this Resources asset; Resources.Load
		// returns null if no asset with that name exists.
		audioCoins = Resources.Load<AudioClip> ("place_coin_in_pay_phone");
	}

	/// <summary>
	/// StoreEvents are static events, so without these removals a destroyed manager would keep
	/// receiving store callbacks.
	/// </summary>
	void OnDestroy () {
		StoreEvents.OnItemPurchased -= onItemPurchased;
		StoreEvents.OnMarketPurchase -= onMarketPurchase;
		StoreEvents.OnMarketPurchaseCancelled -= onPurchaseCancelled;
		StoreEvents.OnCurrencyBalanceChanged -= onCurrencyBalanceChanged;
		StoreEvents.OnGoodBalanceChanged -= onGoodBalanceChanged;
	}

    /// <summary>
    /// Dispatches on the changed good's ID. Upgrade goods refresh the matching menu stat, energy
    /// refreshes the energy counter, and explosive bullets and ad removal are mirrored into
    /// PlayerPrefs. Upgrade prices are refreshed on every change, because buying a level moves
    /// which level's price should be shown.
    /// </summary>
    public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded){
		if (magazineSizeUpgradesValue.ContainsKey (good.ID)) {
			CallUpdateMagazineSize ();
		}

		if (damageUpgradesValue.ContainsKey (good.ID)) {
			CallUpdateDamage ();
		}

		if (zoomUpgradesValue.ContainsKey (good.ID)) {
			CallUpdateZoom ();
		}

		if (good.ID == SniperStoreAssets.ENERGY_ITEM_ID) {
			CallUpdateEnergy();
		}

		if(good.ID == SniperStoreAssets.EXPLOSIVE_BULLET_ITEM_ID){
			// Reads the stored balance rather than the balance argument; any positive count
			// selects explosive kills, and zero switches back to normal.
			if(StoreInventory.GetItemBalance(good.ID) > 0){
				PlayerPrefs.SetString("killType", "explosive");
			}else{
				PlayerPrefs.SetString("killType", "normal");
			}
		}

		if (good.ID == SniperStoreAssets.REMOVE_ADS_ITEM_ID) {
			// The ads flag is set only when the balance is positive; this handler never resets it.
			if(StoreInventory.GetItemBalance(good.ID) > 0){
				PlayerPrefs.SetInt("ads", 1);
			}
		}

		UpdateUpgradePrices ();
	}

    private void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded){
		UpdateMoney ();
	}
	/// <summary>
	/// Opens the menu's insufficient funds panel; called only from the coin-priced upgrade
	/// purchases.
	/// </summary>
	private void insufficientFunds(){
		gerenciadorMenu.SendMessage ("fundosInsuficientesAbrir", SendMessageOptions.DontRequireReceiver);
	}
	private void onPurchaseCancelled(PurchasableVirtualItem item){
		feedbackCompraNaoConcluida.SetActive (true);
	}
	/// <summary>
	/// Handles real-money purchases. The master pack tops energy up to the cap, then grants
	/// infinite energy, one 100000 coin pack item, the top damage level and ad removal, and marks
	/// itself as not to be offered again. Infinite energy also tops up regular energy. The purchase
	/// panels are closed after either case.
	/// </summary>
	private void onMarketPurchase(PurchasableVirtualItem item, string str, Dictionary<string, string> dic){

		if (item.ID == SniperStoreAssets.MASTER_PACK_ITEM_ID) {
			GiveEnergy (10);
			CallUpdateEnergy ();
			StoreInventory.GiveItem (SniperStoreAssets.INFINITE_ENERGY_ITEM_ID, 1);
			StoreInventory.GiveItem (SniperStoreAssets.COINS_PACK_100000_ITEM_ID, 1);
			StoreInventory.GiveItem (SniperStoreAssets.DAMAGE_10_ITEM_ID, 1);
			StoreInventory.GiveItem (SniperStoreAssets.REMOVE_ADS_ITEM_ID, 1);
			PlayerPrefs.SetInt ("masterpack.naooferecer", 1);
			PlayerPrefs.SetInt ("ads", 1);
		}

		// This fills the regular energy count too, even though RemoveEnergy stops spending it once
		// infinite energy is owned.
		if (item.ID == SniperStoreAssets.INFINITE_ENERGY_ITEM_ID) {
			GiveEnergy (10);
		}

		FecharPaineisDeCompra ();
	}

	/// <summary>
	/// Hides the no-energy and master pack panels under the object named Canvas. A missing object
	/// throws and is swallowed; if the first lookup fails, the second panel is left unchanged.
	/// </summary>
	void FecharPaineisDeCompra(){
		try{
			GameObject.Find ("Canvas").transform.FindChild ("semEnergiaFeedBack").gameObject.SetActive (false);
			GameObject.Find ("Canvas").transform.FindChild ("PainelPacoteMaster").gameObject.SetActive (false);
		}catch(Exception){}

	}

	private void onItemPurchased(PurchasableVirtualItem item, string str){
	}

	/// <summary>
	/// Replies to the caller through SendMessage with whether at least one energy point is left,
	/// instead of returning a value.
	/// </summary>
	public void CallRestart(Transform sender){
		bool haEnergia = GetCurrentEnergy () > 0;
		sender.SendMessage ("CallRecomecar", haEnergia, SendMessageOptions.DontRequireReceiver);
	}

	public int GetTotalCoins(){
		return StoreInventory.GetItemBalance (SniperStoreAssets.COIN_CURRENCY_ITEM_ID);
	}

	/// <summary>
	/// Null-checks the menu instead of catching; CallUpdateMoney sends the same message inside a
	/// try block.
	/// </summary>
	public void UpdateMoney(){
		if (gerenciadorMenu != null) {
			gerenciadorMenu.SendMessage ("updateContagemMoedas", GetTotalCoins().ToString() , SendMessageOptions.DontRequireReceiver);
		}
	}

	public int GetExplosiveBulletsCount(){
		return StoreInventory.GetItemBalance (SniperStoreAssets.EXPLOSIVE_BULLET_ITEM_ID);
	}
	
	public void CallUpdateMoney(){
		try{
			gerenciadorMenu.SendMessage ("updateContagemMoedas", GetTotalCoins().ToString() , SendMessageOptions.DontRequireReceiver);
		}catch(Exception){}
	}

	/// <summary>
	/// Sends the level number 1-10, not the item ID, by mapping the highest owned upgrade back
	/// through the value table.
	/// </summary>
	public void CallUpdateMagazineSize(){
		try{
			gerenciadorMenu.SendMessage ("updateCapacidadeTiro", magazineSizeUpgradesValue[GetCurrentUpgradeMagazineSize()] , SendMessageOptions.DontRequireReceiver);
		}catch(Exception){}
	}

	public void CallUpdateDamage(){
		try{
			gerenciadorMenu.SendMessage ("updateDano", damageUpgradesValue[GetCurrentUpgradeDamage()], SendMessageOptions.DontRequireReceiver);
		}catch(Exception){}
	}

	public void CallUpdateZoom(){
		try{
			gerenciadorMenu.SendMessage ("updateZoom", zoomUpgradesValue[GetCurrentUpgradeZoom()], SendMessageOptions.DontRequireReceiver);
		}catch(Exception){}
	}

	public void CallUpdateEnergy(){
		try{
			gerenciadorMenu.SendMessage ("updateContagemEnergia", GetCurrentEnergy().ToString() , SendMessageOptions.DontRequireReceiver);
		}catch(Exception){}
	}

	/// <summary>
	/// Spending is skipped entirely while any infinite energy is owned; any exception from the
	/// store is swallowed.
	/// </summary>
	public void RemoveEnergy(int amount){
		try {
			bool hasInfiniteEnergy = StoreInventory.GetItemBalance (SniperStoreAssets.INFINITE_ENERGY_ITEM_ID) > 0;
			if (!hasInfiniteEnergy) {
				StoreInventory.TakeItem (SniperStoreAssets.ENERGY_ITEM_ID, amount);
			}
		} catch (Exception){}
	}

	public void RemoveExplosiveBullet(int amount){
		try {
			StoreInventory.TakeItem (SniperStoreAssets.EXPLOSIVE_BULLET_ITEM_ID, amount);
		} catch (Exception){}
	}

	/// <summary>
	/// No upper limit applies here, unlike GiveEnergy.
	/// </summary>
	public void GiveExplosiveBullet(int amountGiven){
		StoreInventory.GiveItem (SniperStoreAssets.EXPLOSIVE_BULLET_ITEM_ID, amountGiven);
	}

	public int GetCurrentEnergy(){
		return StoreInventory.GetItemBalance (SniperStoreAssets.ENERGY_ITEM_ID);
	}

	/// <summary>
	/// Adds energy but caps the total at 10. optimumAmount is the room left after the grant, and a
	/// negative value trims the grant. Example: 7 stored and 5 given gives 10 - 12 = -2, so 3 are
	/// added and the total becomes 10.
	/// </summary>
	public void GiveEnergy(int amountGiven){
		int maxAmount = 10;
		int toGiveAmount;

		int storedEnergyAmount = StoreInventory.GetItemBalance (SniperStoreAssets.ENERGY_ITEM_ID);
		
		int optimumAmount = maxAmount - (amountGiven + storedEnergyAmount);
		
		// In this branch toGiveAmount works out to maxAmount - storedEnergyAmount, independent of
		// amountGiven: with 12 stored and 1 given, optimumAmount is -3 and toGiveAmount is -2.
		if(optimumAmount < 0){
			toGiveAmount = amountGiven + optimumAmount;
		}else{
			toGiveAmount = amountGiven;
		}
		StoreInventory.GiveItem(SniperStoreAssets.ENERGY_ITEM_ID, toGiveAmount);		
		
	}

	/// <summary>
	/// Returns the item ID one level above the current one; at level 10 the clamp keeps the level
	/// at 10, so the top item's own ID comes back.
	/// </summary>
	public string GetNextUpgradeMagazineSize(){
		return magazineSizeUpgradesItemId [GetNextLevelMagazineSize ()];
	}

	public string GetNextUpgradeDamage(){
		return damageUpgradesItemId [GetNextLevelDamage ()];
	}

	public string GetNextUpgradeZoom(){
		return zoomUpgradesItemId [GetNextLevelZoom ()];
	}

	public int GetCurrentLevelMagazineSize(){
		return magazineSizeUpgradesValue[GetCurrentUpgradeMagazineSize()];
	}

	public int GetCurrentLevelDamage(){
		return damageUpgradesValue[GetCurrentUpgradeDamage ()];
	}

	public int GetCurrentLevelZoom(){
		return zoomUpgradesValue[GetCurrentUpgradeZoom ()];
	}

	/// <summary>
	/// Clamped to 1..10: level 3 gives 4, and level 10 stays 10.
	/// </summary>
	public int GetNextLevelMagazineSize(){
		int currentMagazineSize = magazineSizeUpgradesValue [GetCurrentUpgradeMagazineSize ()];
		return Mathf.Clamp(currentMagazineSize + 1, 1, 10);
	}

	public int GetNextLevelDamage(){
		int currentDamage = damageUpgradesValue [GetCurrentUpgradeDamage ()];
		return Mathf.Clamp (currentDamage + 1, 1, 10);
	}

	public int GetNextLevelZoom(){
		int currentZoom = zoomUpgradesValue [GetCurrentUpgradeZoom ()];
		return Mathf.Clamp (currentZoom + 1, 1, 10);
	}

	/// <summary>
	/// Checks owned items from level 10 downward and returns the first with a balance of at least
	/// 1, so owning level 7 counts as level 7 even if lower levels are not owned. Level 1 is
	/// returned when nothing higher is owned, whether or not level 1 itself is held.
	/// </summary>
	private string GetCurrentUpgradeMagazineSize(){
		if (StoreInventory.GetItemBalance (SniperStoreAssets.MAGAZINE_SIZE_10_ITEM_ID) >= 1) {
			return SniperStoreAssets.MAGAZINE_SIZE_10_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.MAGAZINE_SIZE_9_ITEM_ID) >= 1) {
			return SniperStoreAssets.MAGAZINE_SIZE_9_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.MAGAZINE_SIZE_8_ITEM_ID) >= 1) {
			return SniperStoreAssets.MAGAZINE_SIZE_8_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.MAGAZINE_SIZE_7_ITEM_ID) >= 1) {
			return SniperStoreAssets.MAGAZINE_SIZE_7_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.MAGAZINE_SIZE_6_ITEM_ID) >= 1) {
			return SniperStoreAssets.MAGAZINE_SIZE_6_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.MAGAZINE_SIZE_5_ITEM_ID) >= 1) {
			return SniperStoreAssets.MAGAZINE_SIZE_5_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.MAGAZINE_SIZE_4_ITEM_ID) >= 1) {
			return SniperStoreAssets.MAGAZINE_SIZE_4_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.MAGAZINE_SIZE_3_ITEM_ID) >= 1) {
			return SniperStoreAssets.MAGAZINE_SIZE_3_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.MAGAZINE_SIZE_2_ITEM_ID) >= 1) {
			return SniperStoreAssets.MAGAZINE_SIZE_2_ITEM_ID;
		}

		return SniperStoreAssets.MAGAZINE_SIZE_1_ITEM_ID;
	}

	/// <summary>
	/// Same top-down search as for magazine size, applied to zoom items.
	/// </summary>
	private string GetCurrentUpgradeZoom(){
		if (StoreInventory.GetItemBalance (SniperStoreAssets.ZOOM_10_ITEM_ID) >= 1) {
			return SniperStoreAssets.ZOOM_10_ITEM_ID;
		}		

		if (StoreInventory.GetItemBalance (SniperStoreAssets.ZOOM_9_ITEM_ID) >= 1) {
			return SniperStoreAssets.ZOOM_9_ITEM_ID;
		}		

		if (StoreInventory.GetItemBalance (SniperStoreAssets.ZOOM_8_ITEM_ID) >= 1) {
			return SniperStoreAssets.ZOOM_8_ITEM_ID;
		}		

		if (StoreInventory.GetItemBalance (SniperStoreAssets.ZOOM_7_ITEM_ID) >= 1) {
			return SniperStoreAssets.ZOOM_7_ITEM_ID;
		}		

		if (StoreInventory.GetItemBalance (SniperStoreAssets.ZOOM_6_ITEM_ID) >= 1) {
			return SniperStoreAssets.ZOOM_6_ITEM_ID;
		}		

		if (StoreInventory.GetItemBalance (SniperStoreAssets.ZOOM_5_ITEM_ID) >= 1) {
			return SniperStoreAssets.ZOOM_5_ITEM_ID;
		}		

		if (StoreInventory.GetItemBalance (SniperStoreAssets.ZOOM_4_ITEM_ID) >= 1) {
			return SniperStoreAssets.ZOOM_4_ITEM_ID;
		}		

		if (StoreInventory.GetItemBalance (SniperStoreAssets.ZOOM_3_ITEM_ID) >= 1) {
			return SniperStoreAssets.ZOOM_3_ITEM_ID;
		}		

		if (StoreInventory.GetItemBalance (SniperStoreAssets.ZOOM_2_ITEM_ID) >= 1) {
			return SniperStoreAssets.ZOOM_2_ITEM_ID;
		}
		return SniperStoreAssets.ZOOM_1_ITEM_ID;
	}

	/// <summary>
	/// Same top-down search as for magazine size, applied to damage items.
	/// </summary>
	private string GetCurrentUpgradeDamage(){
		if (StoreInventory.GetItemBalance (SniperStoreAssets.DAMAGE_10_ITEM_ID) >= 1) {
			return SniperStoreAssets.DAMAGE_10_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.DAMAGE_9_ITEM_ID) >= 1) {
			return SniperStoreAssets.DAMAGE_9_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.DAMAGE_8_ITEM_ID) >= 1) {
			return SniperStoreAssets.DAMAGE_8_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.DAMAGE_7_ITEM_ID) >= 1) {
			return SniperStoreAssets.DAMAGE_7_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.DAMAGE_6_ITEM_ID) >= 1) {
			return SniperStoreAssets.DAMAGE_6_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.DAMAGE_5_ITEM_ID) >= 1) {
			return SniperStoreAssets.DAMAGE_5_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.DAMAGE_4_ITEM_ID) >= 1) {
			return SniperStoreAssets.DAMAGE_4_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.DAMAGE_3_ITEM_ID) >= 1) {
			return SniperStoreAssets.DAMAGE_3_ITEM_ID;
		}

		if (StoreInventory.GetItemBalance (SniperStoreAssets.DAMAGE_2_ITEM_ID) >= 1) {
			return SniperStoreAssets.DAMAGE_2_ITEM_ID;
		}
		return SniperStoreAssets.DAMAGE_1_ITEM_ID;
	}

	/// <summary>
	/// Refreshes the coin counter directly after the currency is given.
	/// </summary>
	public void GiveCoins(int coins){
		StoreInventory.GiveItem (SniperStoreAssets.COIN_CURRENCY_ITEM_ID, coins);
		UpdateMoney ();
	}

	/// <summary>
	/// If one lookup throws, the labels after it keep their previous text.
	/// </summary>
	public void UpdateUpgradePrices(){
		try{
			
			textoPrecoCapacidadeTiro.text = GetVirtualGoodPrice(GetNextUpgradeMagazineSize());
			textoPrecoDano.text = GetVirtualGoodPrice(GetNextUpgradeDamage());
			textoPrecoZoom.text = GetVirtualGoodPrice(GetNextUpgradeZoom());
		}catch(Exception){}
	}

	/// <summary>
	/// The cast assumes the ID belongs to a VirtualGood; the price is shown with a Coins suffix, so
	/// 500 becomes "500 Coins".
	/// </summary>
	public string GetVirtualGoodPrice(string itemID){
		VirtualGood vGood = (VirtualGood)StoreInfo.GetItemByItemId (itemID);
		return vGood.PurchaseType.GetPrice () + " Coins";

	}

	/// <summary>
	/// On any failure the master pack label is cleared.
	/// </summary>
	public void UpdateMasterPackPrice(){
		try{
			textoPrecoMasterPack.text = GetLocalizedPrice("master.pack");

		}catch(Exception){textoPrecoMasterPack.text = string.Empty;}
	}

	/// <summary>
	/// If the label was not assigned in the inspector, it is found by the path
	/// Canvas/semEnergiaFeedBack/Objects/Comprar/preco. That search also stores the panel in
	/// feedBackSemEnergia, which FecharFeedBackEnergia then hides.
	/// </summary>
	public void UpdateInfiniteEnergyPrice(){
		try{

			//Buscar objeto
			if(textoPrecoEnergiaInfinita == null){
				feedBackSemEnergia = GameObject.Find("Canvas").transform.FindChild("semEnergiaFeedBack").gameObject;
				
				textoPrecoEnergiaInfinita = feedBackSemEnergia.transform.FindChild("Objects").FindChild("Comprar").FindChild("preco").GetComponent<Text>();
			}


			textoPrecoEnergiaInfinita.text = GetLocalizedPrice("infinite.energy");		
		}catch(Exception){
			textoPrecoEnergiaInfinita.text = string.Empty;
			}
	}
	
	public void UpdatePackPrices(){
		try{
			textoPrecoPack10000.text = GetLocalizedPrice("coin.pack.10000");
			textoPrecoPack40000.text = GetLocalizedPrice("coin.pack.40000");
			textoPrecoPack100000.text = GetLocalizedPrice("coin.pack.100000");

		}catch(Exception){textoPrecoPack10000.text = string.Empty;}
	}

	/// <summary>
	/// Looks the item up by its market product ID, not its item ID, and returns the market's price
	/// string with currency; the cast assumes the item is bought with real money.
	/// </summary>
	public string GetLocalizedPrice(string item_id)
	{
		PurchasableVirtualItem vItem = StoreInfo.GetPurchasableItemWithProductId (item_id);
		MarketItem mItem = ((PurchaseWithMarket)vItem.PurchaseType).MarketItem;
		
		return mItem.MarketPriceAndCurrency;
	}

	/// <summary>
	/// Catches only InsufficientFundsException, which opens the insufficient funds panel; other
	/// exceptions propagate. At level 10 this requests the level 10 item again.
	/// </summary>
	public void BuyUpgradeMagazineSize(){
		try{
			StoreInventory.BuyItem (GetNextUpgradeMagazineSize());
		}catch (InsufficientFundsException) {
			insufficientFunds ();
		}
	}

	public void BuyUpgradeZoom(){
		try{
			StoreInventory.BuyItem (GetNextUpgradeZoom());
		}catch (InsufficientFundsException) {
			insufficientFunds ();
		}
	}

	public void BuyUpgradeDamage(){
		try{
			StoreInventory.BuyItem (GetNextUpgradeDamage());
		}catch (InsufficientFundsException) {
			insufficientFunds ();
		}
	}

	public void BuyRemoveAds(){
		StoreInventory.BuyItem (SniperStoreAssets.REMOVE_ADS_ITEM_ID);
	}

	/// <summary>
	/// No exception handling here; the outcome comes back through onMarketPurchase or
	/// onPurchaseCancelled.
	/// </summary>
	public void BuyCoinPack10000(){
		StoreInventory.BuyItem (SniperStoreAssets.COINS_PACK_10000_ITEM_ID);
	}

	public void BuyCoinPack40000(){
		StoreInventory.BuyItem (SniperStoreAssets.COINS_PACK_40000_ITEM_ID);
	}


	public void BuyCoinPack100000(){
		StoreInventory.BuyItem (SniperStoreAssets.COINS_PACK_100000_ITEM_ID);
	}

	public void BuyMasterPack(){
		StoreInventory.BuyItem (SniperStoreAssets.MASTER_PACK_ITEM_ID);
	}

	public void BuyInfiniteEnergy(){
		StoreInventory.BuyItem (SniperStoreAssets.INFINITE_ENERGY_ITEM_ID);
	}

	public void FecharFeedBackCompraCancelada(){
		feedbackCompraNaoConcluida.SetActive (false);
	}

	/// <summary>
	/// feedBackSemEnergia is either set in the inspector or filled in by UpdateInfiniteEnergyPrice.
	/// </summary>
	public void FecharFeedBackEnergia(){
		feedBackSemEnergia.SetActive (false);
	}
	
	public void DesativarObjeto(GameObject objeto){
		objeto.SetActive (false);
	}

}
