/*
 * Drives the weapon menu scene, swapping panels, back buttons and camera or weapon animations
 * between the main view, the upgrade screens, the coin store and the mission map. Purchases and
 * price updates are messages to storeManager. updateCapacidadeTiro, updateDano and updateZoom
 * redraw the level bars from a number they receive. Start also decides, from counters kept in
 * PlayerPrefs, whether to show the master pack offer. Free coins go through messages to
 * appodealVideo, and msgFreeCoins acts on a bool saying whether a video is available.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class menuArma : MonoBehaviour 
{
		[Header("Botoes Voltar")]
		public GameObject botaoVoltar;
		public GameObject botaoVoltarCapacidadetiro;
		public GameObject botaoVoltarDano;
		public GameObject botaoVoltarZoom;
		public GameObject botaoVoltarMoeda;
		public GameObject botaoVoltarToWorld;
		public GameObject botoesIniciais;
		[Header("Audios")]
		public AudioClip select;
		public AudioClip audioCoins;
		[Header("telas Ui's")]
		public GameObject melhorarArmaUI;
		public GameObject freeCoinsFeedback;
		public GameObject danoUI;
		public GameObject zoomUI;
		public GameObject moedaUI;
		public GameObject capacidadeTiroUi;
		public GameObject statusArma;
		public GameObject escolherMissaoUI;
		public GameObject capituloUI;
		public GameObject feedBackFundosInsuficientes;
		public GameObject feedBackSemVideo;
		public GameObject pacoteMaster;
		//Upgrades
		public GameObject painelUpgradeCapTiro;
		public GameObject botaoUpgradeCapTiro;
		public GameObject painelUpgradeDano;
		public GameObject botaoUpgradeDano;
		public GameObject painelUpgradeZoom;
		public GameObject botaoUpgradeZoom;
		[Header("Outros Elementos")]
		public GameObject arma;
		public GameObject cameraPrincipal;
		public GameObject loading;
		public GameObject[] barrasCapacidadeTiroGeral;
		public GameObject[] barrasCapacidadeTiroUpgradeUI;
		public GameObject[] barrasDanoGeral;
		public GameObject[] barrasDanoUpgradeUI;
		public GameObject[] barrasZoomGeral;
		public GameObject[] barrasZoomUpgradeUI;
		public GameObject storeManager;
		public GameObject appodealVideo;
	
	
	
		// Use this for initialization
		void Start () 
		{
				// On each load of this scene, this runs the offer check first, then sends the
				// three CallUpdate messages and the price update to storeManager.
				controleAbrirMasterPack();

				//update ui de upgrade
				callUpgradeCapacidadeTiro();
				callUpgradeDano();
				callUpgradeZoom();
				//atualizar precos dos upgrades
				storeManager.SendMessage("UpdateUpgradePrices",SendMessageOptions.DontRequireReceiver);
		}

	   /// <summary>
	   /// A nonzero masterpack.naooferecer turns the offer off. While missaoAtual is 6, the pack
	   /// opens on every load and the counter ends at 2, because it is set to 1 and then stepped in
	   /// the same call. After that, each load steps the counter to 3, 4 and 5; at 5 the pack opens
	   /// and the counter returns to 1, so the pack opens every fifth load. A counter of 0 never
	   /// steps.
	   /// </summary>
	   public void controleAbrirMasterPack()
	   {
				//check limite
				if (PlayerPrefs.GetInt ("masterpack.naooferecer") == 0) {
						//apos primeira missao
						if (PlayerPrefs.GetInt ("missaoAtual", 0) == 6) {
								abrirPacoteMaster ();
								PlayerPrefs.SetInt ("masterpack.contador", 1);
						}

						//controla se ta na hora de anunciar de novo
						int tempoMasterPack = PlayerPrefs.GetInt ("masterpack.contador");
						if (tempoMasterPack > 0) {
								if (tempoMasterPack == 5) {
										abrirPacoteMaster ();
										PlayerPrefs.SetInt ("masterpack.contador", 1);
								} else {
										PlayerPrefs.SetInt ("masterpack.contador", tempoMasterPack + 1);
								}
						}	

				}






		}

		/// <summary>
		/// Plays the disassembly clip on the legacy Animation of arma and swaps the start buttons
		/// and weapon status for the upgrade panel; voltar undoes each of these steps.
		/// </summary>
		public void melhorarArma()
		{
				audio.PlayOneShot (select);

				arma.animation.Play ("desmontarArma");
				statusArma.gameObject.SetActive (false);
				botaoVoltar.gameObject.SetActive (true);

				melhorarArmaUI.gameObject.SetActive (true);
				botoesIniciais.gameObject.SetActive (false);
		}

		public void voltar()
		{
				audio.PlayOneShot (select);

				arma.animation.Play ("montarArma");
				statusArma.gameObject.SetActive (true);
				botaoVoltar.gameObject.SetActive (false);

				melhorarArmaUI.gameObject.SetActive (false);
				botoesIniciais.gameObject.SetActive (true);
		}

		public void voltarCapacidadeTiro()
		{
				audio.PlayOneShot (select);

				// Each upgrade screen has a pair of camera clips. Entering a screen hides the
				// general back button in favour of the screen's own, and leaving restores both
				// that button and the upgrade panel.
				cameraPrincipal.animation.Play ("capacidadeTiroCameraOut");
				botaoVoltarCapacidadetiro.gameObject.SetActive (false);
				botaoVoltar.gameObject.SetActive (true);

				capacidadeTiroUi.gameObject.SetActive (false);
				melhorarArmaUI.gameObject.SetActive (true);
		}
	
		/// <summary>
		/// Entering a screen plays no select sound, unlike leaving one.
		/// </summary>
		public void capacidadeTiro()
		{

				cameraPrincipal.animation.Play ("capacidadeTiroCamera");
				botaoVoltarCapacidadetiro.gameObject.SetActive (true);
				botaoVoltar.gameObject.SetActive (false);

				capacidadeTiroUi.gameObject.SetActive (true);
				melhorarArmaUI.gameObject.SetActive (false);
		}

		public void callUpgradeCapacidadeTiro()
		{
				// This is sent without DontRequireReceiver, so Unity logs an error if no component
				// on storeManager has this method; the same holds for the damage and zoom calls.
				storeManager.SendMessage("CallUpdateMagazineSize");
		}

		public void callUpgradeDano()
		{
				storeManager.SendMessage("CallUpdateDamage");
		}

		public void callUpgradeZoom()
		{
				storeManager.SendMessage("CallUpdateZoom");		
		}

		/// <summary>
		/// SendMessage runs the receiver immediately, so the refresh request goes out only after
		/// the purchase attempt has been handled.
		/// </summary>
		public void aumentarCapacidadeTiro()
		{
				//msg pro storemanager comprar capacidade
				storeManager.SendMessage("BuyUpgradeMagazineSize",SendMessageOptions.DontRequireReceiver);
				//update ui de capacidade
				callUpgradeCapacidadeTiro ();
		}

		public void aumentarDano()
		{
				//msg pro storemanager comprar dano
				storeManager.SendMessage("BuyUpgradeDamage",SendMessageOptions.DontRequireReceiver);
				//update ui de dano
				callUpgradeDano ();
		}

		public void aumentarZoom()
		{
				//msg pro storemanager comprar zoom
				storeManager.SendMessage("BuyUpgradeZoom",SendMessageOptions.DontRequireReceiver);
				//update ui de zoom
				callUpgradeZoom ();
		}

		/// <summary>
		/// Lights the first numeroUpgrade bars in both arrays, so 3 turns on indices 0 to 2, and
		/// both arrays need at least that many entries. Bars above the number are never turned off
		/// here. At 10, the upgrade panel and its button are hidden.
		/// </summary>
		public void updateCapacidadeTiro(int numeroUpgrade)
		{
				if (numeroUpgrade == 10) {
						painelUpgradeCapTiro.SetActive(false);
						botaoUpgradeCapTiro.SetActive(false);
				}

				for (int i = 0; i < numeroUpgrade; i++) {
						barrasCapacidadeTiroGeral [i].SetActive (true);
						barrasCapacidadeTiroUpgradeUI [i].SetActive (true);
				}
		
		}

		/// <summary>
		/// Uses the same scheme as updateCapacidadeTiro, for the damage bars.
		/// </summary>
		public void updateDano(int numeroUpgrade)
		{
				if (numeroUpgrade == 10) {
						painelUpgradeDano.SetActive(false);
						botaoUpgradeDano.SetActive (false);
				}

				for (int i = 0; i < numeroUpgrade; i++) {
						barrasDanoGeral [i].SetActive (true);
						barrasDanoUpgradeUI [i].SetActive (true);
				}
		}	

		/// <summary>
		/// Uses the same scheme, for the zoom bars.
		/// </summary>
		public void updateZoom(int numeroUpgrade)
		{
		
				if (numeroUpgrade == 10) {
						painelUpgradeZoom.SetActive(false);
						botaoUpgradeZoom.SetActive (false);
				}

				for (int i = 0; i < numeroUpgrade; i++) {
						barrasZoomGeral [i].SetActive (true);
						barrasZoomUpgradeUI [i].SetActive (true);
				}
		}

		public void dano()
		{
				cameraPrincipal.animation.Play ("danoCameraIn");
				botaoVoltarDano.gameObject.SetActive (true);
				botaoVoltar.gameObject.SetActive (false);

				danoUI.gameObject.SetActive (true);
				melhorarArmaUI.gameObject.SetActive (false);
		}

		public void voltarDano()
		{
				audio.PlayOneShot (select);

				cameraPrincipal.animation.Play ("danoCameraOut");
				botaoVoltarDano.gameObject.SetActive (false);
				botaoVoltar.gameObject.SetActive (true);

				danoUI.gameObject.SetActive (false);
				melhorarArmaUI.gameObject.SetActive (true);
		}

		public void zoom()
		{
				cameraPrincipal.animation.Play ("zoomCameraIn");
				botaoVoltarZoom.gameObject.SetActive (true);
				botaoVoltar.gameObject.SetActive (false);

				zoomUI.gameObject.SetActive (true);
				melhorarArmaUI.gameObject.SetActive (false);
		}

		public void voltarZoom()
		{
				audio.PlayOneShot (select);

				cameraPrincipal.animation.Play ("zoomCameraOut");
				botaoVoltarZoom.gameObject.SetActive (false);
				botaoVoltar.gameObject.SetActive (true);

				zoomUI.gameObject.SetActive (false);
				melhorarArmaUI.gameObject.SetActive (true);
		}
	
		/// <summary>
		/// Turns off every other panel and back button, so the store can open from the main view,
		/// an upgrade screen or the mission map; fundosInsuficientesAbrir reuses this.
		/// </summary>
		public void moedas()
		{
				//atualizar precos dos pacotes a venda
				storeManager.SendMessage("UpdatePackPrices",SendMessageOptions.DontRequireReceiver);

				audio.PlayOneShot (select);
				
				arma.gameObject.SetActive(false);
				statusArma.gameObject.SetActive (false);
				botaoVoltarMoeda.gameObject.SetActive (true);

				moedaUI.gameObject.SetActive (true);
				botoesIniciais.gameObject.SetActive (false);
				zoomUI.gameObject.SetActive (false);
				melhorarArmaUI.gameObject.SetActive (false);
				danoUI.gameObject.SetActive (false);
				botaoVoltar.gameObject.SetActive (false);
				botaoVoltarCapacidadetiro.gameObject.SetActive (false);
				botaoVoltarDano.gameObject.SetActive (false);
				botaoVoltarZoom.gameObject.SetActive (false);
				capacidadeTiroUi.gameObject.SetActive (false);
				botaoVoltarToWorld.gameObject.SetActive (false);
				capituloUI.gameObject.SetActive (false);
				escolherMissaoUI.gameObject.SetActive (false);
		}

		/// <summary>
		/// Restores only the main view, no matter where moedas was opened from.
		/// </summary>
		public void voltarMoedas()
		{
				audio.PlayOneShot (select);

				arma.gameObject.SetActive(true);
				statusArma.gameObject.SetActive (true);
				botaoVoltarMoeda.gameObject.SetActive (false);

				moedaUI.gameObject.SetActive (false);
				botoesIniciais.gameObject.SetActive (true);
		}

		/// <summary>
		/// With a video, this asks appodealVideo to show it and grants 50 coins right away in the
		/// same call; without one, it shows the no-video notice.
		/// </summary>
		public void msgFreeCoins(bool hasVideo)
		{
				print("msg free coins");
				if(hasVideo)
				{
						appodealVideo.SendMessage("ShowRewardedVideo",SendMessageOptions.DontRequireReceiver);
						freeCoinsFeedback.gameObject.SetActive(true);
						audio.PlayOneShot(audioCoins);
						storeManager.SendMessage ("GiveCoins", 50, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
						feedBackSemVideo.SetActive(true);
				}
		}

		/// <summary>
		/// Passes this transform along with the load check, then sends Start to the components of
		/// appodealVideo, running their Start methods again.
		/// </summary>
		public void freeCoins()
		{
				appodealVideo.SendMessage("msgIsRewardedVideoLoaded",this.transform,SendMessageOptions.DontRequireReceiver);
				appodealVideo.SendMessage("Start",SendMessageOptions.DontRequireReceiver);
		}

		public void freeCoinsFechar()
		{
				freeCoinsFeedback.gameObject.SetActive(false);
				feedBackSemVideo.gameObject.SetActive(false);
		}

		/// <summary>
		/// Opens the coin store; the insufficient-funds notice is left as it is.
		/// </summary>
		public void fundosInsuficientesAbrir()
		{
				moedas ();
		}

		public void fundosInsuficientesFechar()
		{
				feedBackFundosInsuficientes.SetActive (false);
		}

		/// <summary>
		/// Shows the mission map with its botoes child, then sends AtualizarMapaMundi with 0 to the
		/// components on this same object. FindChild looks only among direct children, by name.
		/// </summary>
		public void escolherMissao()
		{
				audio.PlayOneShot (select);
				arma.gameObject.SetActive (false);
				escolherMissaoUI.gameObject.SetActive (true);
				escolherMissaoUI.transform.FindChild("botoes").gameObject.SetActive(true);
				transform.SendMessage("AtualizarMapaMundi",0,SendMessageOptions.DontRequireReceiver);
				statusArma.gameObject.SetActive (false);
				botoesIniciais.gameObject.SetActive (false);

		}

		/// <summary>
		/// Jumps from the mission map straight into the upgrade panel, re-enabling arma (hidden by
		/// escolherMissao) before its animation plays.
		/// </summary>
		public void melhorarArmaFromEscolherMissao()
		{
				audio.PlayOneShot (select);
				arma.gameObject.SetActive (true);
				arma.animation.Play ("desmontarArma");
				botaoVoltarToWorld.gameObject.SetActive (false);
				botaoVoltar.gameObject.SetActive (true);
				statusArma.gameObject.SetActive (false);
				melhorarArmaUI.gameObject.SetActive (true);
				capituloUI.gameObject.SetActive (false);
				escolherMissaoUI.SetActive (false);

		}

		/// <summary>
		/// voltarToWorld and abrirCapitulo switch between the chapter panel and the map's botoes
		/// buttons.
		/// </summary>
		public void voltarToWorld()
		{
				audio.PlayOneShot (select);
				botaoVoltarToWorld.gameObject.SetActive (false);
				capituloUI.gameObject.SetActive (false);
				escolherMissaoUI.transform.FindChild("botoes").active = true;
		}

		public void abrirCapitulo()
		{
				audio.PlayOneShot (select);
				botaoVoltarToWorld.gameObject.SetActive (true);
				capituloUI.gameObject.SetActive (true);
				escolherMissaoUI.transform.FindChild("botoes").active = false;
		}


		/// <summary>
		/// The price update is sent before the panel is shown.
		/// </summary>
		public void abrirPacoteMaster()
		{
				//atualizar preco do pacote master
				storeManager.SendMessage("UpdateMasterPackPrice",SendMessageOptions.DontRequireReceiver);
				//abrir pacote
				pacoteMaster.SetActive(true);
		}

		public void fecharPacoteMaster()
		{
				pacoteMaster.SetActive(false);
		}

}
