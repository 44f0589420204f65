/*
 * Runs the main menu: it opens the coin store, requests free-coin videos, shows coin and energy
 * counts passed in as strings, and leaves for the weapon menu or a preload scene. Every second it
 * also checks a timestamp in PlayerPrefs and grants 10 energy through storeManager once an hour
 * has passed since the last grant.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class menuPrincipal : MonoBehaviour 
{
		public GameObject fade;
		public GameObject loading;
		public AudioClip select;
		public GameObject titulo;
		public GameObject moedasUI;
		public GameObject botoesIniciaisUI;
		public GameObject botaoVoltar;
		public GameObject freeCoinsFeedback;
		public GameObject feedBackFundosInsuficientes;
		public GameObject feedBackSemVideo;
		public Text contagemMoedas;
		public Text contagemEnergia;
		public GameObject storeManager;
		public GameObject appodealVideo;
				
		
		
		void Start () 
		{
				// The time is checked immediately, then every second starting one second later.
				VerificarTempo();
				InvokeRepeating("VerificarTempo",1,1);
		}

		public void avaliar()
		{
				audio.PlayOneShot (select);
				Application.OpenURL ("market://details?id=com.example.swat.shooter"); 		
		}

		/// <summary>
		/// The two tests on baixouBundle exclude each other: a value of 1 loads Preload3 at once,
		/// and any other value shows fade, waits two seconds and then loads menuArma.
		/// </summary>
		public void irMenuArma()
		{
				audio.PlayOneShot (select);
				this.fade.gameObject.SetActive (true);
		

		if(PlayerPrefs.GetInt("baixouBundle") != 1)
			StartCoroutine(jogarMissao());

		if(PlayerPrefs.GetInt("baixouBundle") == 1)
		{
			loading.gameObject.SetActive(true);
			Application.LoadLevel("Preload3");
		}

		}

		IEnumerator jogarMissao () 
		{
			yield return new WaitForSeconds(2);
			loading.gameObject.SetActive(true);
			Application.LoadLevel ("menuArma");
		}

		public void moedas()
		{
				//atualizar precos dos pacotes a venda
				storeManager.SendMessage("UpdatePackPrices",SendMessageOptions.DontRequireReceiver);

				audio.PlayOneShot (select);
				titulo.gameObject.SetActive (false);
				moedasUI.gameObject.SetActive (true);
				botoesIniciaisUI.gameObject.SetActive (false);
				botaoVoltar.gameObject.SetActive (true);
		}

		public void voltarMoedas()
		{
				audio.PlayOneShot (select);
				titulo.gameObject.SetActive (true);
				moedasUI.gameObject.SetActive (false);
				botoesIniciaisUI.gameObject.SetActive (true);
				botaoVoltar.gameObject.SetActive (false);
		}

		/// <summary>
		/// Grants 100 coins as soon as the show request is sent; with no video, nothing happens
		/// here.
		/// </summary>
		public void msgFreeCoins(bool hasVideo)
		{
				if(hasVideo)
				{
						appodealVideo.SendMessage("ShowRewardedVideo",SendMessageOptions.DontRequireReceiver);
						freeCoinsFeedback.gameObject.SetActive(true);
						storeManager.SendMessage ("GiveCoins", 100, SendMessageOptions.DontRequireReceiver);
				}
		}

		public void freeCoins()
		{
				appodealVideo.SendMessage("msgIsRewardedVideoLoaded",this.transform,SendMessageOptions.DontRequireReceiver);
		}
		
		public void fecharFreeCoins()
		{
				freeCoinsFeedback.gameObject.SetActive(false);
				feedBackSemVideo.gameObject.SetActive(false);
		}

		public void updateContagemMoedas(string moedas)
		{
				contagemMoedas.text = moedas;
		}

		public void updateContagemEnergia(string energia)
		{
				contagemEnergia.text = energia;
		}

		/// <summary>
		/// Missing keys give a time far in the past, so the first check grants energy. Minutes are
		/// stored without seconds: a time saved at 10:30 and checked at 11:29:59 gives under 1.0 h,
		/// while at 11:30 it grants and saves 11:30. One grant covers any gap, so five hours away
		/// still yields only 10, and a clock moved back grants nothing until it passes the saved
		/// time plus one hour.
		/// </summary>
		public void VerificarTempo()
		{
				int ano = PlayerPrefs.GetInt("TimeMenu.Ano",1900);
				int mes = PlayerPrefs.GetInt("TimeMenu.Mes",1);
				int dia = PlayerPrefs.GetInt("TimeMenu.Dia",1);
				int hora = PlayerPrefs.GetInt("TimeMenu.Hora",1);
				int minuto = PlayerPrefs.GetInt("TimeMenu.Minuto",1);

				var tempoSalvo = new System.DateTime( ano, mes, dia, hora, minuto, 0 );
				System.DateTime agora = System.DateTime.Now;

				if((agora - tempoSalvo).TotalHours >=  1)
				{
						storeManager.SendMessage ("GiveEnergy", 10, SendMessageOptions.DontRequireReceiver);
						PlayerPrefs.SetInt ("TimeMenu.Ano", agora.Year);
						PlayerPrefs.SetInt ("TimeMenu.Mes", agora.Month);
						PlayerPrefs.SetInt ("TimeMenu.Dia", agora.Day);
						PlayerPrefs.SetInt ("TimeMenu.Hora", agora.Hour);
						PlayerPrefs.SetInt ("TimeMenu.Minuto", agora.Minute);
				}		
		}
}
