using UnityEngine;
using AppodealAds.Unity.Api;

/// <summary>
/// The rewarded video of the menus: they ask msgIsRewardedVideoLoaded with their transform and
/// get msgFreeCoins(bool) back; ShowRewardedVideo shows it.
/// </summary>
[System.Serializable]
public class appodealVideo : MonoBehaviour 
{
		public string appKey;

		public void Start () 
		{
				Appodeal.initialize (appKey, Appodeal.REWARDED_VIDEO);
		}

		public void msgIsRewardedVideoLoaded (Transform remetente)
		{
				remetente.SendMessage ("msgFreeCoins", Appodeal.isLoaded (Appodeal.REWARDED_VIDEO), SendMessageOptions.DontRequireReceiver);
		}

		public void ShowRewardedVideo ()
		{
				Appodeal.show (Appodeal.REWARDED_VIDEO);
		}
}
