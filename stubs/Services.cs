// Stand-ins for the ad, billing and sign-in services. No ad network, store or account is reached: each prints
// what it would show. Billing always answers unpaid and unlocks nothing; a rewarded video grants nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum ReachedPage { Menu, InGame, LevelFail, LevelComplete }

public enum RewardType { Coins }

/// <summary>One instance, set in Awake and kept across scene loads.</summary>
public class Service<T> : MonoBehaviour where T : Service<T> {
	public static T Instance;

	protected void Awake() {
		Instance = (T)this;
		DontDestroyOnLoad(gameObject);
	}
}

public class AdsManager : Service<AdsManager> {
	[Serializable]
	public class Product {
		public string id;
	}

	public Product[] productIds;
	public List<int> rateLevels, shareLevels;
	public string rateMessage, shareMessage;
	public float levelFailAdDelay, levelCompleteAdDelay;

	public void SetStatus(ReachedPage page, int delay = 0) => SetStatusWithDelay(page, delay);
	public void SetStatusWithDelay(ReachedPage page, float delay) => print("Ads: " + page + " page ad, after " + delay + " s");
	public void ShowMoreGames() => print("Ads: more games page");
	public void ShowRewardedVideo(RewardType reward) => print("Ads: no rewarded video to show, no " + reward + " granted");
	public void ShowToast(string message) => print("Toast: " + message);
	public void RateGame() => print("Ads: the store's rating page");
}

public class Purchaser : Service<Purchaser> {
	public void BuyProductID(int index) => print("Billing: " + AdsManager.Instance.productIds[index].id + " was not paid; nothing unlocked");
}

public class PlayGameServicesHandler : Service<PlayGameServicesHandler> {
	public static event Action<bool> PlayGamesSignInEvent;
	bool signedIn;
	long best;
	readonly List<int> achievements = new List<int>();

	public bool IsSignedIn() => signedIn;

	public void PlayGamesButtonClick() {
		signedIn = !signedIn;
		print("Play Games: signed " + (signedIn ? "in" : "out"));
		PlayGamesSignInEvent?.Invoke(signedIn);
	}

	public void PushScoreToLeaderBoard(long score) {
		best = Math.Max(best, score);
		print("Play Games: score " + score + " pushed, best " + best);
	}

	public void UnlockAchievement(int index) {
		if (!achievements.Contains(index)) achievements.Add(index);
		print("Play Games: achievement " + index + " unlocked");
	}

	public void ShowLeaderBoard(string id) => print("Play Games: leaderboard, best score " + best);
	public void ShowAcheivements() => print("Play Games: achievements unlocked: " + string.Join(", ", achievements));
}

public class GPlusButtonHandler : Service<GPlusButtonHandler> {
	public void Show() => print("G+: sign-in button shown");
}

public class FacebookHandler : Service<FacebookHandler> {
	public void Share() => print("Facebook: share dialog");
}
