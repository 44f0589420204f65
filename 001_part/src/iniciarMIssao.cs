/*
 * Dismisses the mission briefing. It sets mensagemIntro to false, plays two overlapping sounds,
 * swaps the briefing for the weapon, controls and zoom button, and activates up to five enemies.
 */
using UnityEngine;

[System.Serializable]
public class iniciarMIssao : MonoBehaviour 
{
		public GameObject zoomButton;
		public GameObject maoArma;
		public GameObject controles;
		public GameObject missao;
		public GameObject botaoOk;
		public AudioClip reload;
		public AudioClip letsGo;
		public GameObject inimigo1;
		public GameObject inimigo2;
		public GameObject inimigo3;
		public GameObject inimigo4;
		public GameObject inimigo5;

		void Start () 
		{
		
		}

		public void discartarMensagem ()
		{
				PlayerPrefs.SetString ("mensagemIntro", "false");
				audio.PlayOneShot (reload);
				audio.PlayOneShot (letsGo);
				missao.gameObject.SetActive (false);
				maoArma.gameObject.SetActive (true);
				controles.gameObject.SetActive (true);
				botaoOk.gameObject.SetActive (false);
				zoomButton.gameObject.SetActive (true);

				// An unassigned enemy throws an exception, which is discarded, but activation of
				// the enemies listed after it is skipped.
				try {

						inimigo1.gameObject.SetActive (true);
						inimigo2.gameObject.SetActive (true);
						inimigo3.gameObject.SetActive (true);
						inimigo4.gameObject.SetActive (true);
						inimigo5.gameObject.SetActive (true);
						}catch(System.Exception){}
		}
	
	
}
