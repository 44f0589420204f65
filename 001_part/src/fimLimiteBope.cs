/*
 * The first time an object tagged cabeca enters the trigger, this plays the death animation on
 * bope with a sound, then after one second shows the failure menu with the game-over sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fimLimiteBope : MonoBehaviour 
{
		public GameObject menuFalha;
		public AudioClip audioGameOver;
		public GameObject bope;
		public bool jaAcionou;
		public AudioClip morreu;
	
		void Start () 
		{
		
		}
	
		IEnumerator OnTriggerEnter(Collider other)
		{
				if (other.tag == "cabeca" && !jaAcionou) {
						jaAcionou = true;


					
						bope.animation.Play ("death");
						audio.PlayOneShot (morreu);

						yield return new WaitForSeconds(1);
						menuFalha.gameObject.SetActive (true);
						audio.PlayOneShot (audioGameOver);



				}
		}
}
