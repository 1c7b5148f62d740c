/*
 * Level-complete screen that does its reward work in OnEnable. It pops in the spr items, adds the
 * level's reward to Coins and posts ten times it to the leaderboard. It unlocks an achievement on
 * even levels and unlocks the next level. It fills the price labels and schedules an ad. Next
 * opens the rate, share or level-list page; the other buttons open the menu, share, more games, a
 * rewarded video or a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoverShooter
{
	public class LevelComplete:MonoBehaviour
	{

		public Text reward;

		//to be filled with required refs
		public GameObject[] spr;
		/// <summary>
		/// Indexed by level number minus one, so levels 1 to 20 have rewards.
		/// </summary>
		int[] lvlrewards=new int[]{2000,2200,2400,2600,3000,3500,4000,4500,5000,5500,6000,6500,7000,7500,9000,10000,12000,15000,20000,25000};
		public Text OldPrice;
		public Text DiscountPrice;

		void OnEnable ()
		{
			float delay = 0;
			// Each item starts 0.15 s after the one before, so the fourth waits 0.45 s.
			for (int a = 0; a < spr.Length; a++) {
				iTween.ScaleFrom (spr [a].gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f,
				                                                   "easeType", iTween.EaseType.easeOutElastic, 
				                                                   "delay", delay, "islocal", true));
				delay += 0.15f;
			}

			// Example: level 3 gives a 2400 reward and a leaderboard score of 24000.
			GameManager.leveltotalcash=lvlrewards[SelectLevel._openedlevel-1];
			PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(lvlrewards[SelectLevel._openedlevel-1]*10);

			// Level 2 unlocks achievement 0, level 4 achievement 1 and level 20 achievement 9; odd
			// levels unlock none.
			if (SelectLevel._openedlevel % 2 == 0) {
				int idx = (SelectLevel._openedlevel / 2) - 1;
				PlayGameServicesHandler.Instance.UnlockAchievement(idx);
				print ("unlocked index " + idx);
			}


			reward.text=GameManager.leveltotalcash.ToString();
			// Coins grows by the reward every time this object is enabled.
			GameManager.Coins+=GameManager.leveltotalcash;
			SelectLevel.UnlockLevel (SelectLevel._openedlevel+1);


			// Prices are read from PlayerPrefs under product ids 3 and 4, with the given strings
			// used when nothing is stored.
			OldPrice.text = PlayerPrefs.GetString (AdsManager.Instance.productIds [3].id, "$9.99");
			DiscountPrice.text = PlayerPrefs.GetString (AdsManager.Instance.productIds [4].id, "$4.99");

			AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);

			GPlusButtonHandler.Instance.Show ();
		}

		public void OnNextLevelClick ()
		{

			for (int i = 0; i < AdsManager.Instance.rateLevels.Count; i++) {
				print ("in level" + AdsManager.Instance.rateLevels [i]);
			}


			print ("got level no:" + SelectLevel._openedlevel);

			if (AdsManager.Instance) {
				// A level in both rateLevels and shareLevels shows only the rate page; one in
				// neither goes back to the level list.
				if (AdsManager.Instance.rateLevels.Contains (SelectLevel._openedlevel)) {
					UIManager.obj.ShowRate ();
				} else {
					if (AdsManager.Instance.shareLevels.Contains (SelectLevel._openedlevel)) {
						UIManager.obj.ShowShare ();
					} else {
						MoveNextToLevels ();

					}
				}
			}
		}


		public void MoveNextToLevels ()
		{
			// Set before loading, since the static value is what carries into the Menu scene.
			UIManager.defaultpage = "levels";
			Application.LoadLevel ("Menu");
		}

		public void OnShareClick ()
		{
			FacebookHandler.Instance.Share();
		}

		public void OnHomeClick ()
		{
			UIManager.defaultpage = string.Empty;
			Application.LoadLevel ("Menu");
		}

		public void OnMoreGamesClick ()
		{

			AdsManager.Instance.ShowMoreGames ();
		}

		public void OnWatchVideoClick ()
		{
			AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
		
		
		}

		public void OnDiscountButtonClick ()
		{

			Purchaser.Instance.BuyProductID (4);


		}
	}

}
