/*
 * Checks the StoreManager's coins, energy, upgrades and market purchases, using direct calls on
 * Store as well as Host lines and button presses. Balance reads StoreInventory directly, while
 * Store getters and UI texts are checked as well. Billing stays unpaid unless a test sets
 * SoomlaStore.billingPays after loading. That setting decides whether a market purchase hands out
 * its goods or shows the not-completed panel.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Jogo
{
	[Fact]
	public void GiveEnergyCapsTheEnergyAtTenInAll()
	{
		Host.Load("menuArma");
		// Giving 2 and then 5 yields 7. Adding 10 more would make 17, but the balance stops at 10.
		Store.GiveEnergy(2);
		Store.GiveEnergy(5);
		Assert.Equal(7, Balance(SniperStoreAssets.ENERGY_ITEM_ID));
		Store.GiveEnergy(10);
		Assert.Equal(10, Balance(SniperStoreAssets.ENERGY_ITEM_ID));
	}

	[Fact]
	public void BuyUpgradeDamageBuysTheNextLevelOnlyWhenTheCoinsSuffice()
	{
		Host.Load("menuArma");
		// With no coins the first purchase keeps level 1. Then 500 coins buy level 2 and leave
		// exactly 0, so that step costs 500.
		Store.BuyUpgradeDamage();
		Assert.Equal(1, Store.GetCurrentLevelDamage());
		Store.GiveCoins(500);
		Store.BuyUpgradeDamage();
		Assert.Equal(2, Store.GetCurrentLevelDamage());
		Assert.Equal(0, Store.GetTotalCoins());
	}

	[Fact]
	public void MainMenuGivesTenEnergyOnceAnHour()
	{
		Host.Load("menuPrincipal");
		Assert.Equal(10, Balance(SniperStoreAssets.ENERGY_ITEM_ID));
		Assert.Equal("10", Get<menuPrincipal>("menuPrincipal").contagemEnergia.text);
		StoreInventory.TakeItem(SniperStoreAssets.ENERGY_ITEM_ID, 3);
		// After 3 energy is taken, a reload and two seconds still show 7 because the grant is not
		// due. Changing the TimeMenu.Ano pref makes it due within a second, and the balance
		// returns to 10, not 17.
		Host.Load("menuPrincipal");
		Play("wait 2");
		Assert.Equal(7, Balance(SniperStoreAssets.ENERGY_ITEM_ID));
		PlayerPrefs.SetInt("TimeMenu.Ano", 2000);
		Play("wait 1");
		Assert.Equal(10, Balance(SniperStoreAssets.ENERGY_ITEM_ID));
		Assert.Equal("10", Get<menuPrincipal>("menuPrincipal").contagemEnergia.text);
	}

	[Fact]
	public void CoinCounterShowsAPaidCoinPack()
	{
		Host.Load("menuPrincipal");
		// billingPays is set after loading so that the pack purchase completes and the main menu
		// counter shows 10000.
		SoomlaStore.billingPays = true;
		Play("/IAP/SniperHero/StoreManager BuyCoinPack10000");
		Assert.Equal("10000", Get<menuPrincipal>("menuPrincipal").contagemMoedas.text);
	}

	[Fact]
	public void UpgradesLightTheBarsShowTheNextPriceAndHideAtLevelTen()
	{
		Host.Load("menuArma");
		var menu = Get<menuArma>("menuArma");
		// 500 coins buy level 2, which lights the first two bars of both bar sets and shows 1000
		// Coins as the next price.
		Store.GiveCoins(500);
		Play("menuArma aumentarDano");
		Assert.Equal(new[] { true, true, false }, menu.barrasDanoGeral.Take(3).Select(b => b.activeSelf));
		Assert.Equal(new[] { true, true, false }, menu.barrasDanoUpgradeUI.Take(3).Select(b => b.activeSelf));
		Assert.Equal("1000 Coins", Store.textoPrecoDano.text);
		// 22000 coins pay for the eight levels from 3 to 10 and leave exactly 0. At level 10 the
		// damage panel and button hide.
		Store.GiveCoins(22000);
		for (int i = 0; i < 8; i++) Play("menuArma aumentarDano");
		Assert.Equal(10, Store.GetCurrentLevelDamage());
		Assert.False(menu.painelUpgradeDano.activeSelf);
		Assert.False(menu.botaoUpgradeDano.activeSelf);
		Assert.Equal(0, Store.GetTotalCoins());
	}

	[Fact]
	public void UpgradeShortOfCoinsOpensTheCoinStore()
	{
		Host.Load("menuArma");
		// A zoom upgrade with no coins opens the coin store and keeps zoom at level 1.
		Play("menuArma aumentarZoom");
		Assert.True(Get<menuArma>("menuArma").moedaUI.activeSelf);
		Assert.Equal(1, Store.GetCurrentLevelZoom());
	}

	[Fact]
	public void UnpaidMarketPurchaseShowsPurchaseNotCompleted()
	{
		Host.Load("menuArma");
		// With unpaid billing, the 40000 pack shows the not-completed panel, the close command
		// hides it, and no coins arrive.
		Play("/IAP/SniperHero/StoreManager BuyCoinPack40000");
		Assert.True(Store.feedbackCompraNaoConcluida.activeSelf);
		Play("/IAP/SniperHero/StoreManager FecharFeedBackCompraCancelada");
		Assert.False(Store.feedbackCompraNaoConcluida.activeSelf);
		Assert.Equal(0, Store.GetTotalCoins());
	}

	[Fact]
	public void PaidMasterPackGivesAllItPromisesAndStopsTheOffer()
	{
		PlayerPrefs.SetInt("missaoAtual", 6);
		Host.Load("menuArma");
		SoomlaStore.billingPays = true;
		// missaoAtual 6 makes the master pack show on load. Buying it with paid billing gives 10
		// energy, one infinite energy, 100000 coins, damage level 10 and ads set to 1. It also
		// hides the offer, which a reload does not bring back.
		Play("press Canvas/PainelPacoteMaster/Objects/Comprar");
		Assert.Equal(10, Balance(SniperStoreAssets.ENERGY_ITEM_ID));
		Assert.Equal(1, Balance(SniperStoreAssets.INFINITE_ENERGY_ITEM_ID));
		Assert.Equal(100000, Store.GetTotalCoins());
		Assert.Equal(10, Store.GetCurrentLevelDamage());
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));
		Assert.False(Get<menuArma>("menuArma").pacoteMaster.activeSelf);
		Host.Load("menuArma");
		Assert.False(Get<menuArma>("menuArma").pacoteMaster.activeSelf);
	}

	[Fact]
	public void PaidInfiniteEnergyFillsTheEnergyAndRemoveAdsSetsTheFlag()
	{
		Host.Load("menuArma");
		SoomlaStore.billingPays = true;
		// With paid billing, infinite energy fills energy to 10, remove ads stores ads as 1, and
		// the not-completed panel is never shown.
		Play("/IAP/SniperHero/StoreManager BuyInfiniteEnergy", "/IAP/SniperHero/StoreManager BuyRemoveAds");
		Assert.Equal(10, Balance(SniperStoreAssets.ENERGY_ITEM_ID));
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));
		Assert.Equal(0, Said("show feedbackCompraNaoConcluida"));
	}

	[Fact]
	public void RestartSpendsOneEnergyUnlessItIsInfinite()
	{
		// Loading the main menu first grants 10 energy. A restart spends one energy, leaving 9,
		// and reloads missao1. Once the player holds an infinite-energy item, the next restart
		// keeps 9 and still reloads.
		Host.Load("menuPrincipal");
		Host.Load("missao1");
		Play("press botaoRecomecar");
		Assert.Equal(9, Balance(SniperStoreAssets.ENERGY_ITEM_ID));
		Assert.Equal(2, Said("scene missao1"));
		StoreInventory.GiveItem(SniperStoreAssets.INFINITE_ENERGY_ITEM_ID, 1);
		Play("press botaoRecomecar");
		Assert.Equal(9, Balance(SniperStoreAssets.ENERGY_ITEM_ID));
		Assert.Equal(3, Said("scene missao1"));
	}

	[Fact]
	public void RestartWithoutEnergyOpensThePanelThatEachCloserCloses()
	{
		Host.Load("missao1");
		// No main menu load grants energy here, so each restart opens the no-energy panel priced
		// $3.99 instead of reloading. Each of the four closers removes it. The Comprar press with
		// unpaid billing leaves the not-completed panel shown.
		foreach (string closer in new[] { "press Canvas/semEnergiaFeedBack/Objects/Fechar", "press Canvas/semEnergiaFeedBack/Objects/Comprar",
			"gerenciadorComandosBotoes fecharFeedBackSemEnergia", "/IAP/SniperHero/StoreManager FecharFeedBackEnergia" }) {
			Play("press botaoRecomecar");
			Assert.Equal("$3.99", Get<Text>("Canvas/semEnergiaFeedBack/Objects/Comprar/preco").text);
			Play(closer);
			Assert.Null(GameObject.Find("semEnergiaFeedBack"));
		}
		Assert.True(Store.feedbackCompraNaoConcluida.activeSelf);
		Assert.Equal(1, Said("scene missao1"));
	}

	[Fact]
	public void NewPlayerGetsFiveExplosiveBulletsUntilSpent()
	{
		// A new player gets 5 explosive bullets with killType set to explosive. Four spends keep
		// it, and the fifth switches it to normal. Reloading at missaoAtual 6 grants none.
		Host.Load("missao1");
		var oferta = Get<OferecedorDeBalasExplosivas>("OferecedorDeBalasExplosivas");
		Assert.True(oferta.UIBalasExplosivas.activeSelf);
		Assert.Equal(5, Store.GetExplosiveBulletsCount());
		Assert.Equal("explosive", PlayerPrefs.GetString("killType"));
		Play("OferecedorDeBalasExplosivas FecharBalasExplosivas");
		Assert.False(oferta.UIBalasExplosivas.activeSelf);
		for (int i = 0; i < 4; i++) Play("Main Camera gastarBalaExplosiva");
		Assert.Equal("explosive", PlayerPrefs.GetString("killType"));
		Play("Main Camera gastarBalaExplosiva");
		Assert.Equal("normal", PlayerPrefs.GetString("killType"));
		PlayerPrefs.SetInt("missaoAtual", 6);
		Host.Load("missao1");
		Assert.Equal(0, Store.GetExplosiveBulletsCount());
	}

	[Fact]
	public void DesativarObjetoHidesTheObjectItIsHanded()
	{
		Host.Load("menuArma");
		Play("/IAP/SniperHero/StoreManager DesativarObjeto statusArma");
		Assert.False(Get<menuArma>("menuArma").statusArma.activeSelf);
	}
}
