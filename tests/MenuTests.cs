/*
 * Drives the main menu and weapon menu scenes with Host script lines, then checks which panels are
 * active, which scene is loaded, store values and how often a line appears in the engine log. Each
 * test starts through the Jogo constructor, which sets billing unpaid and calls Host.Start.
 * PlayerPrefs set before Host.Load change what a scene does when it loads. Play sends its lines in
 * order, and Said counts matching log lines, so a count of 1 shows that an effect happened exactly
 * once.
 */
using System.Globalization;
using System.Linq;
using Lean;
using UnityEngine;
using Xunit;

public class MenuTests : Jogo
{
	[Fact]
	public void PlayersExampleReachesTheCoinStoreWithTenEnergy()
	{
		Host.Load("menuPrincipal");
		// The three lines press Play, let three seconds pass in the weapon menu, then try a damage
		// upgrade. With no coins, the upgrade opens the coin store panel. Energy reads 10 because
		// loading the main menu grants 10.
		Play("menuPrincipal irMenuArma", "wait 3", "menuArma aumentarDano");
		Assert.Equal(1, Said("show fade"));
		Assert.Equal(1, Said("scene menuArma"));
		Assert.True(Get<menuArma>("menuArma").moedaUI.activeSelf);
		Assert.Equal(10, Store.GetCurrentEnergy());
	}

	[Fact]
	public void PlayShowsTheFadeThenLoadsTheWeaponMenuTwoSecondsLater()
	{
		Host.Load("menuPrincipal");
		// At 1.9 seconds the fade is still showing. The extra 0.2 seconds brings the total to 2.1,
		// after the weapon menu has loaded, so the load must happen between 1.9 and 2.1 seconds.
		Play("menuPrincipal irMenuArma", "wait 1.9");
		Assert.True(Get<menuPrincipal>("menuPrincipal").fade.activeSelf);
		Play("wait 0.2");
		Assert.Equal("menuArma", Application.loadedLevelName);
		Assert.Equal(1, Said("show loading"));
	}

	[Fact]
	public void PlayWithADownloadedBundleLoadsPreload3AtOnce()
	{
		// With baixouBundle set to 1 before loading, the same Play command loads Preload3 at once,
		// with no wait line.
		PlayerPrefs.SetInt("baixouBundle", 1);
		Host.Load("menuPrincipal");
		Play("menuPrincipal irMenuArma");
		Assert.Equal("Preload3", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuCoinStoreShowsThePacksWithPrices()
	{
		Host.Load("menuPrincipal");
		var menu = Get<menuPrincipal>("menuPrincipal");
		Play("menuPrincipal moedas");
		Assert.True(menu.moedasUI.activeSelf);
		// The three pack price labels are compared in one array, so both the order and each text
		// must match.
		Assert.Equal(new[] { "$0.99", "$2.99", "$4.99" }, new[] { Store.textoPrecoPack10000.text, Store.textoPrecoPack40000.text, Store.textoPrecoPack100000.text });
		Play("menuPrincipal voltarMoedas");
		Assert.False(menu.moedasUI.activeSelf);
		Assert.True(menu.botoesIniciaisUI.activeSelf);
	}

	[Fact]
	public void WeaponMenuCoinStoreOpensFromAnUpgradeScreen()
	{
		Host.Load("menuArma");
		var menu = Get<menuArma>("menuArma");
		// The coin store is opened from the damage screen. Opening it must hide that screen and
		// its back button.
		Play("menuArma melhorarArma", "menuArma dano", "menuArma moedas");
		Assert.True(menu.moedaUI.activeSelf);
		Assert.False(menu.danoUI.activeSelf);
		Assert.False(menu.botaoVoltarDano.activeSelf);
		Assert.Equal("$4.99", Store.textoPrecoPack100000.text);
		Play("menuArma voltarMoedas");
		Assert.False(menu.moedaUI.activeSelf);
		Assert.True(menu.botoesIniciais.activeSelf);
	}

	[Fact]
	public void MainMenuFreeCoinsShowTheVideoAndGiveOneHundred()
	{
		Host.Load("menuPrincipal");
		Play("menuPrincipal freeCoins");
		Assert.Equal(1, Said("rewarded video shown"));
		Assert.Equal(100, Store.GetTotalCoins());
		Assert.Equal("100", Get<menuPrincipal>("menuPrincipal").contagemMoedas.text);
		Play("menuPrincipal fecharFreeCoins");
		Assert.False(Get<menuPrincipal>("menuPrincipal").freeCoinsFeedback.activeSelf);
	}

	[Fact]
	public void WeaponMenuFreeCoinsGiveFiftyOrSayThereIsNoVideo()
	{
		Host.Load("menuArma");
		var menu = Get<menuArma>("menuArma");
		// The weapon menu grants 50 coins where the main menu grants 100. Calling msgFreeCoins
		// with false shows the no-video panel and leaves the balance at 50. Closing must hide both
		// panels.
		Play("menuArma freeCoins");
		Assert.Equal(50, Store.GetTotalCoins());
		Assert.True(menu.freeCoinsFeedback.activeSelf);
		Play("menuArma msgFreeCoins false");
		Assert.True(menu.feedBackSemVideo.activeSelf);
		Assert.Equal(50, Store.GetTotalCoins());
		Play("menuArma freeCoinsFechar");
		Assert.False(menu.freeCoinsFeedback.activeSelf || menu.feedBackSemVideo.activeSelf);
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		Host.Load("menuPrincipal");
		Play("menuPrincipal avaliar");
		Assert.Equal(1, Said("open market://details?id=com.example.swat.shooter"));
	}

	[Fact]
	public void UpgradeScreensOpenAndGoBackWithTheirAnimations()
	{
		Host.Load("menuArma");
		var menu = Get<menuArma>("menuArma");
		Play("menuArma melhorarArma");
		Assert.True(menu.melhorarArmaUI.activeSelf);
		// Each tuple holds an open command, its back command, the screen it shows and the camera
		// animation it logs. Each animation name differs, so every round checks its own animation
		// was logged exactly once.
		foreach (var (open, back, screen, animation) in new[] { ("capacidadeTiro", "voltarCapacidadeTiro", menu.capacidadeTiroUi, "capacidadeTiroCamera"),
			("dano", "voltarDano", menu.danoUI, "danoCameraIn"), ("zoom", "voltarZoom", menu.zoomUI, "zoomCameraIn") }) {
			Play("menuArma " + open);
			Assert.True(screen.activeSelf && !menu.melhorarArmaUI.activeSelf);
			Play("menuArma " + back);
			Assert.True(!screen.activeSelf && menu.melhorarArmaUI.activeSelf);
			Assert.Equal(1, Said("animation cameraPrincipal " + animation));
		}
		Play("menuArma voltar");
		Assert.True(menu.botoesIniciais.activeSelf && !menu.melhorarArmaUI.activeSelf);
		Assert.Equal(1, Said("animation arma montarArma"));
	}

	[Fact]
	public void MissionMapShowsTheLocksOfTheMissionsNotReached()
	{
		// A missaoAtual of 6, the value after the first mission is completed, gives two locks: the
		// first hidden and the second shown.
		PlayerPrefs.SetInt("missaoAtual", 6);
		Host.Load("menuArma");
		var menu = Get<menuArma>("menuArma");
		var locks = Get<MapaMundi>("menuArma").cadeados;
		Play("menuArma escolherMissao");
		Assert.True(menu.escolherMissaoUI.activeSelf);
		Assert.Equal(new[] { false, true }, locks.Select(c => c.activeSelf));
		Play("menuArma abrirCapitulo");
		Assert.True(menu.capituloUI.activeSelf);
		// GameObject.Find returns only active objects. So a null result means botoes is hidden
		// while the chapter is open, and voltarToWorld shows it again.
		Assert.Null(GameObject.Find("botoes"));
		Play("menuArma voltarToWorld");
		Assert.False(menu.capituloUI.activeSelf);
		Assert.NotNull(GameObject.Find("botoes"));
		Play("menuArma melhorarArmaFromEscolherMissao");
		Assert.True(menu.melhorarArmaUI.activeSelf && !menu.escolherMissaoUI.activeSelf);
	}

	[Fact]
	public void MasterPackIsOfferedAfterTheFirstMissionThenEveryFourthVisit()
	{
		// At 6, the master pack is offered on the first load and fecharPacoteMaster hides it.
		PlayerPrefs.SetInt("missaoAtual", 6);
		Host.Load("menuArma");
		Assert.True(Get<menuArma>("menuArma").pacoteMaster.activeSelf);
		Assert.Equal("$9.99", Store.textoPrecoMasterPack.text);
		Play("menuArma fecharPacoteMaster");
		Assert.False(Get<menuArma>("menuArma").pacoteMaster.activeSelf);
		PlayerPrefs.SetInt("missaoAtual", 11);
		// ToArray runs the lazy Select, so the four loads happen in order. At missaoAtual 11 they
		// yield false, false, false, true, so the offer returns on the fourth visit.
		var offered = Enumerable.Range(0, 4).Select(_ => { Host.Load("menuArma"); return Get<menuArma>("menuArma").pacoteMaster.activeSelf; });
		Assert.Equal(new[] { false, false, false, true }, offered.ToArray());
	}

	[Fact]
	public void InitializerManagerHoldsItsObjectsFromAwakeUntilStart()
	{
		// Engine.LoadScene is called and checked before Engine.Frame runs. The held objects are
		// inactive after loading, and one frame activates all of them.
		Engine.LoadScene("menuPrincipal");
		var held = Get<InitializerManager>("InitializerManager").gameObjects;
		Assert.All(held, o => Assert.False(o.activeSelf));
		Engine.Frame();
		Assert.All(held, o => Assert.True(o.activeSelf));
	}

	[Fact]
	public void LanguageIsPortugueseOnAPortugueseSystemElseEnglish()
	{
		// The UI culture is restored in finally so later tests do not run under pt-BR or de-DE,
		// even when an assert fails. de-DE shows that a non-Portuguese system gets English.
		CultureInfo before = CultureInfo.CurrentUICulture;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
			Host.Load("menuPrincipal");
			Assert.Equal("Portuguese", Get<LeanLocalization>("LeanLocalization").CurrentLanguage);
			CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
			Host.Load("menuPrincipal");
			Assert.Equal("English", Get<LeanLocalization>("LeanLocalization").CurrentLanguage);
		} finally {
			CultureInfo.CurrentUICulture = before;
		}
	}
}
