/*
 * Plays the missao1 scene: starting it from the map, soldier spawn timing, boss hits, completion
 * rewards, the two failure limits, the mission buttons and the fade. Hits are sent as "hit target
 * projectile" lines, and waits advance game time. Results are read from components, PlayerPrefs,
 * Store and counts of spawn, sound and scene log lines. Several asserts depend on earlier lines in
 * the same test, so the order of Play calls matters.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Jogo
{
	[Fact]
	public void MissionStartsFromTheMapsButtonAndShowsTheControlsAndBothBosses()
	{
		Host.Load("menuArma");
		Play("menuArma escolherMissao", "menuArma abrirCapitulo", "press botaoMissao1");
		Assert.Equal("missao1", Application.loadedLevelName);
		// The explosive-bullet offer appears as soon as the mission loads, before the intro
		// message is dismissed.
		Assert.True(Get<OferecedorDeBalasExplosivas>("OferecedorDeBalasExplosivas").UIBalasExplosivas.activeSelf);
		Play("iniciarMIssao discartarMensagem");
		var inicio = Get<iniciarMIssao>("iniciarMIssao");
		Assert.False(inicio.missao.activeSelf);
		Assert.True(inicio.maoArma.activeSelf && inicio.controles.activeSelf && inicio.zoomButton.activeSelf);
		Assert.True(inicio.inimigo1.activeSelf && inicio.inimigo2.activeSelf);
		Assert.Equal("false", PlayerPrefs.GetString("mensagemIntro"));
		Assert.Equal(1, Said("sound letsGo"));
	}

	[Fact]
	public void SoldiersSpawnAfterTheFirstDelayThenEachIntervalUpToTheLimit()
	{
		Host.Load("missao1");
		// The waits add up, so counts are taken at 4.9, 5.1, 15.1, 25.1 and 55.1 seconds. The
		// first soldier spawns between 4.9 and 5.1. One more spawns in each of the next two
		// 10-second steps, and the count stays at 3 through 30 more seconds.
		int[] spawned = new[] { "wait 4.9", "wait 0.2", "wait 10", "wait 10", "wait 30" }
			.Select(w => { Play(w); return Said("spawn soldados(Clone)"); }).ToArray();
		Assert.Equal(new[] { 0, 1, 2, 3, 3 }, spawned);
	}

	[Fact]
	public void BossDiesOnTheFourthBulletOrTheSecondPelletAndDanoOnlyCounts()
	{
		Host.Load("missao1");
		var objetivos = Get<gerenciadorObjetivos>("Main Camera");
		// Three balaPlayer hits leave inimigo1 in the scene. The fourth removes it, counts one
		// enemy and spawns the corpse without animation.
		Play("iniciarMIssao discartarMensagem", "hit inimigo1 balaPlayer", "hit inimigo1 balaPlayer", "hit inimigo1 balaPlayer");
		Assert.NotNull(GameObject.Find("inimigo1"));
		Play("hit inimigo1 balaPlayer");
		Assert.Null(GameObject.Find("inimigo1"));
		Assert.Equal(1, objetivos.numeroInimigos);
		Assert.Equal(1, Said("spawn inimigoMortoSemAni(Clone)"));
		// "inimigo2 dano" raises numeroInimigos to 2 but leaves inimigo2 in the scene. The second
		// shotgun pellet then removes it, and only corpses without animation have spawned.
		Play("inimigo2 dano");
		Assert.Equal(2, objetivos.numeroInimigos);
		Assert.NotNull(GameObject.Find("inimigo2"));
		Play("hit inimigo2 bala_shotgun");
		Assert.NotNull(GameObject.Find("inimigo2"));
		Play("hit inimigo2 bala_shotgun");
		Assert.Null(GameObject.Find("inimigo2"));
		Assert.Equal(2, Said("spawn inimigoMortoSemAni(Clone)"));
		Assert.Equal(0, Said("spawn inimigoMorto(Clone)"));
	}

	[Fact]
	public void CompletingTheMissionFirstTimePaysAndUnlocksThenShowsTheRewardMenu()
	{
		Host.Load("missao1");
		var objetivos = Get<gerenciadorObjetivos>("Main Camera");
		// Shotgun kills of both bosses finish the mission. They spawn one animated corpse, set
		// missaoAtual to 6, pay 1000 coins and show 1000 in the fifth child of the reward menu
		// title.
		Play("iniciarMIssao discartarMensagem", "hit inimigo1 bala_shotgun", "hit inimigo1 bala_shotgun", "hit inimigo2 bala_shotgun", "hit inimigo2 bala_shotgun");
		Assert.Equal(1, Said("spawn inimigoMorto(Clone)"));
		Assert.Equal(6, PlayerPrefs.GetInt("missaoAtual"));
		Assert.Equal(1000, Store.GetTotalCoins());
		Text money = objetivos.recompensaMenu.transform.FindChild("titulo").GetChild(4).GetComponent<Text>();
		Assert.Equal("1000", money.text);
		// The player object is still active at 0.4 seconds and hidden by 0.6, with the zoom pref
		// stored as "False". The victory sound and reward menu arrive by 3.0 seconds, and the
		// mission-complete audio by 4.0.
		Play("wait 0.4");
		Assert.True(objetivos.jogador.activeSelf);
		Play("wait 0.2");
		Assert.False(objetivos.jogador.activeSelf);
		Assert.Equal("False", PlayerPrefs.GetString("zoom"));
		Play("wait 2.4");
		Assert.Equal(1, Said("sound somVitoria"));
		Assert.True(objetivos.recompensaMenu.activeSelf);
		Play("wait 1");
		Assert.Equal(1, Said("sound missaoCumpridaAudio"));

		// Replaying with missaoAtual already at 6 shows 0 and keeps the total at 1000, so only the
		// first completion pays.
		Host.Load("missao1");
		Play("iniciarMIssao discartarMensagem", "inimigo1 dano", "inimigo2 dano");
		Assert.Equal("0", Get<gerenciadorObjetivos>("Main Camera").recompensaMenu.transform.FindChild("titulo").GetChild(4).GetComponent<Text>().text);
		Assert.Equal(1000, Store.GetTotalCoins());
	}

	[Fact]
	public void HeadReachingTheExplosiveLimitExplodesThenFailsOnce()
	{
		Host.Load("missao1");
		var limite = Get<fimLimite2>("fimLimite2");
		// The first head hit destroys the head and spawns one explosion, but the fail menu is
		// still hidden. A second hit within the next second adds no new destroy line. The fail
		// menu and game-over sound appear only once.
		Play("hit fimLimite2 cabeca");
		Assert.Equal(1, Said("destroy cabeca"));
		Assert.Equal(1, Said("spawn explosion(Clone)"));
		Assert.False(limite.menuFalha.activeSelf);
		Play("wait 1", "hit fimLimite2 cabeca", "wait 1");
		Assert.True(limite.menuFalha.activeSelf);
		Assert.Equal(1, Said("sound audioGameOver"));
		Assert.Equal(1, Said("destroy cabeca"));
	}

	[Fact]
	public void HeadReachingTheBopeLimitPlaysTheDeathThenFails()
	{
		Host.Load("missao1");
		var bope = Get<fimLimiteBope>("fimLimiteBope");
		// The bope death animation is logged at once, and the fail menu follows one second later.
		Play("hit fimLimiteBope cabeca");
		Assert.Equal(1, Said("animation bope death"));
		Assert.False(bope.menuFalha.activeSelf);
		Play("wait 1");
		Assert.True(bope.menuFalha.activeSelf);
	}

	[Fact]
	public void MissionButtonsPauseLeaveReplayAndQuit()
	{
		Host.Load("missao1");
		var comandos = Get<gerenciadorComandosBotoes>("gerenciadorComandosBotoes");
		// Pause toggles Time.timeScale between 0 and 1 and swaps the pause menu with the controls.
		// Leaving to Menu while paused must set the scale back to 1.
		Play("iniciarMIssao discartarMensagem", "gerenciadorComandosBotoes pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(comandos.menuPause.activeSelf);
		Assert.False(comandos.controles.activeSelf);
		Play("gerenciadorComandosBotoes pause");
		Assert.Equal(1, Time.timeScale);
		Assert.True(comandos.controles.activeSelf);
		Play("gerenciadorComandosBotoes pause", "gerenciadorComandosBotoes Menu");
		Assert.Equal("menuArma", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Host.Load("missao1");
		Play("gerenciadorComandosBotoes NextMission");
		// The count of 3 is made up of the two Host.Load calls of missao1 in this test plus the
		// reload from NextMission.
		Assert.Equal(3, Said("scene missao1"));
		// Recomecar loads the scene named in its argument, here menuPrincipal.
		Play("gerenciadorComandosBotoes Recomecar menuPrincipal");
		Assert.Equal("menuPrincipal", Application.loadedLevelName);
		Host.Load("missao1");
		Play("gerenciadorComandosBotoes Sair");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void FadeAlphaRisesByFadeSpeedASecondAndStaysAtOne()
	{
		Host.Load("missao1");
		Play("wait 1");
		// After one second, alpha is 0.2 to two decimals, so it rises by 0.2 a second. After ten
		// more seconds it is exactly 1, held there instead of growing to 2.2.
		Assert.Equal(0.2f, GUI.color.a, 2);
		Play("wait 10");
		Assert.Equal(1f, GUI.color.a);
	}
}
