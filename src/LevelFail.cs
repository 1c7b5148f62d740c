/*
 * Level-fail screen. On enable it pops in the spr items 0.15 s apart, schedules the fail ad when
 * an AdsManager exists and shows the GPlusButtonHandler button. Its buttons reload the current
 * scene, open the menu or more games, buy product 3 or play a rewarded coin video.
 */
using UnityEngine;
using CoverShooter;

public class LevelFail:MonoBehaviour
{
	public GameObject[] spr;
	void OnEnable(){
		float delay = 0;
		for (int a = 0; a < spr.Length; a++) {
			iTween.ScaleFrom (spr [a].gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f,
		                                                   "easeType", iTween.EaseType.easeOutElastic, 
		                                                   "delay", delay, "islocal", true));
			delay += 0.15f;
		}

		if (AdsManager.Instance) {
			AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay);
		}


		GPlusButtonHandler.Instance.Show ();
	}
	public void OnRetryClick(){
		// Reloads the scene by its current name, so the same level restarts.
		Application.LoadLevel (Application.loadedLevelName);
	}
	public void OnMoreClick(){
		AdsManager.Instance.ShowMoreGames ();
	}
	public void OnHomeClick(){
		Application.LoadLevel ("Menu");
	}

	public void OnUnlockAllMissionsClick ()
	{

		Purchaser.Instance.BuyProductID (3);
	
	
	}

	public void WatchVidClick(){
	
		AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
	}
}
