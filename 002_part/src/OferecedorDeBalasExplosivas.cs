/*
 * At startup, shows an explosive-bullet panel and grants five bullets when the saved mission is at
 * most five and none are owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class OferecedorDeBalasExplosivas : MonoBehaviour {

	public GameObject UIBalasExplosivas;

	public StoreManager storeManager;

	void Start () {

		// A missing key reads as 0, so a fresh save qualifies for the offer.
		int missaoAtual = PlayerPrefs.GetInt ("missaoAtual",0);
		
		if(missaoAtual <= 5 && storeManager.GetExplosiveBulletsCount() == 0){
			UIBalasExplosivas.SetActive(true);

			storeManager.GiveExplosiveBullet(5);
		}
	}

	public void FecharBalasExplosivas(){
		UIBalasExplosivas.SetActive(false);
	}

}
