/*
 * Counts enemy kills for the level. When the count reaches inimigosTotais, it runs a timed victory
 * sequence that grants the coin reward once per newly unlocked mission and then shows the reward
 * menu. Coins and explosive bullets are changed through messages to the StoreManager, which is
 * found by its scene path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;


[System.Serializable]
public class gerenciadorObjetivos : MonoBehaviour 
{
		public int numeroInimigos;
		public int inimigosTotais;
		public GameObject jogador;
		public AudioClip audioTiro;
		public AudioClip somVitoria;
		public GameObject recompensaMenu;
		public AudioClip cash;
		public AudioClip missaoCumpridaAudio;
		public int missaoDesbloqueada;
		public Transform storeManager;
		public int recompensa;
	
		// Use this for initialization
		void Start () 
		{
				storeManager = GameObject.Find ("/IAP/SniperHero/StoreManager").transform;
		}

		public void inimigosMortos ()
		{
				numeroInimigos++;
				// The test is equality rather than >=, so the sequence starts only once even if
				// more kills are reported afterwards.
				if (numeroInimigos == inimigosTotais) {
						StartCoroutine (chamarMenuRecompensa ());
				}
		}

		public IEnumerator chamarMenuRecompensa ()
		{
				// The coin label is the fifth child of titulo.
				var money = recompensaMenu.transform.FindChild("titulo").GetChild(4).GetComponent<Text>();
				int ultimaMissaoLiberada = PlayerPrefs.GetInt ("missaoAtual");
				// Example: a saved missaoAtual of 3 with missaoDesbloqueada 4 pays the reward and
				// stores 4; replaying the level then shows 0.
				if (missaoDesbloqueada > ultimaMissaoLiberada) {
						PlayerPrefs.SetInt ("missaoAtual",missaoDesbloqueada);
						storeManager = GameObject.Find ("/IAP/SniperHero/StoreManager").transform;
						storeManager.SendMessage ("GiveCoins", recompensa, SendMessageOptions.DontRequireReceiver);
						storeManager.SendMessage ("CallUpdateMoney", SendMessageOptions.DontRequireReceiver);
						money.text = recompensa.ToString ();
				}
				else
				{
						money.text = "0";
				}

				// The sequence takes about four seconds in all: the player is hidden, then the
				// victory sound plays, then the reward menu opens, then the mission-complete sound
				// plays.
				yield return new WaitForSeconds(0.5f);

				PlayerPrefs.SetString("zoom","False");
				jogador.gameObject.SetActive(false);

				yield return new WaitForSeconds(0.5f);

				audio.PlayOneShot(somVitoria);

				yield return new WaitForSeconds(2);

				audio.PlayOneShot(cash);
				recompensaMenu.gameObject.SetActive(true);	

				yield return new WaitForSeconds(1);
				audio.PlayOneShot(missaoCumpridaAudio);

		}

		public void gastarBalaExplosiva()
		{
				storeManager.SendMessage ("RemoveExplosiveBullet", 1, SendMessageOptions.DontRequireReceiver);
		}

		public bool getInimigoMorto ()
		{
		
				if (numeroInimigos == inimigosTotais) {
						return true;
				} else {
						return false;
				}
		}
}
