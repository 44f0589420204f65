/*
 * The first time an object tagged cabeca enters the trigger, this shows the failure menu with a
 * game-over sound. With temExplosao it first destroys that object, spawns an explosion, plays its
 * sound and waits one second.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class fimLimite2 : MonoBehaviour 
{
		public GameObject menuFalha;
		public AudioClip audioGameOver;
		public bool temExplosao;
		public GameObject explosion;
		public AudioClip explosionAudio;
		public bool jaAcionou;
	
	
		void Start () 
		{
		
		}
	
		IEnumerator OnTriggerEnter(Collider other)
		{
				if (other.tag == "cabeca" && !jaAcionou) {
						jaAcionou = true;
						if (temExplosao) {

							
								Destroy (other.gameObject);
								Instantiate (explosion, transform.position, transform.rotation);	
								audio.PlayOneShot (explosionAudio);
								// This wait uses scaled time, so it stalls while Time.timeScale is
								// 0.
								yield return new WaitForSeconds(1);
								menuFalha.gameObject.SetActive (true);
								audio.PlayOneShot (audioGameOver);

						}
						if (!temExplosao) {

								menuFalha.gameObject.SetActive (true);
								audio.PlayOneShot (audioGameOver);

						
						}
				}
		}
}
