/*
 * Handles the in-game pause, restart, menu, quit and next-mission buttons, and every scene load
 * first shows the loading object. The restart path spends one energy through storeManager
 * messages, or shows a no-energy notice when there is none.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class gerenciadorComandosBotoes : MonoBehaviour 
{
		public GameObject loading;
		public GameObject menuPause;
		public AudioClip select;
		public GameObject controles;
		public bool isPaused;
		public string proximaMissao;
		public string missaoAtual;
		public Transform storeManager;
		public GameObject feedBackSemEnergia;
		
		void Start () 
		{
		
		}
		
		public void pause()
		{
				// This is a toggle: timeScale 0 freezes physics and scaled-time waits until the
				// next call sets it back to 1.
				isPaused = !isPaused;
				if (isPaused) {
						Time.timeScale = 0;
						audio.PlayOneShot (select);
						menuPause.gameObject.SetActive (true);
						controles.gameObject.SetActive (false);
				} else {
						menuPause.gameObject.SetActive (false);
						Time.timeScale = 1;
						controles.gameObject.SetActive (true);
				}
		}

		public void Menu()
		{
				// Time.timeScale is reset here because it persists across scene loads, so leaving
				// from the pause menu would otherwise keep the next scene frozen.
				Time.timeScale = 1;
				loading.gameObject.SetActive (true);
				Application.LoadLevel ("menuArma");
		}

		public void Recomecar(string nome)
		{
				Time.timeScale = 1;
				loading.gameObject.SetActive (true);
				Application.LoadLevel (nome);
		}

		public void CallRecomecar(bool temEnergia)
		{
				if (temEnergia) {
						Time.timeScale = 1;
						loading.gameObject.SetActive (true);
						storeManager.SendMessage ("RemoveEnergy", 1, SendMessageOptions.DontRequireReceiver);
						storeManager.SendMessage ("CallUpdateEnergy", SendMessageOptions.DontRequireReceiver);
						// Reloads the current scene by its build index.
						Application.LoadLevel (Application.loadedLevel);
				} else {
						feedBackSemEnergia = GameObject.Find ("Canvas").transform.FindChild ("semEnergiaFeedBack").gameObject;
						storeManager.SendMessage ("UpdateInfiniteEnergyPrice", SendMessageOptions.DontRequireReceiver);
						feedBackSemEnergia.SetActive (true);
				}
		}

		public void fecharFeedBackSemEnergia()
		{
				// Needs feedBackSemEnergia to be set, either in the inspector or by the no-energy
				// branch of CallRecomecar.
				feedBackSemEnergia.SetActive (false);
		}

		public void Sair()
		{
				Time.timeScale = 1;
				loading.gameObject.SetActive (true);
				Application.Quit ();
		}

		public void NextMission()
		{
				// Unlike the other loaders, this one leaves Time.timeScale as it is.
				loading.gameObject.SetActive (true);
				Application.LoadLevel (proximaMissao);
		}
	
}
