/*
 * Plays levels of the example through Game. Game.Begin clears PlayerPrefs and resets the statics
 * before running commands, and Game.Do carries on from the state that earlier calls left. Play and
 * FromLevels build the route into a level. Tests then send hit, touch, wait and handler commands.
 * They check the whole output for ads, sounds and service lines, and they check Game.Screen, the
 * last screen printed, for what is on show.
 */
using System.Linq;
using CoverShooter;
using UnityEngine;
using Xunit;

public class LevelTests {
	/// <summary>
	/// These are the Color.ToString text of Color.red and Color.yellow. Red marks stand for enemies
	/// and yellow marks for health packs: the red count falls from 3 to 2 once Enemy1 is killed,
	/// and the yellow count falls as each pack is used.
	/// </summary>
	const string Red = "RGBA(1.000, 0.000, 0.000, 1.000)", Yellow = "RGBA(1.000, 1.000, 0.000, 1.000)";
	/// <summary>
	/// The wait of 4 matters: 2 after the last kill the results screen has still not printed, and
	/// it appears only after 2 more.
	/// </summary>
	static readonly string[] Win = { "hit Enemy1 100", "hit Enemy2 100", "hit Enemy3 100", "wait 4" };

	/// <summary>From level select: the shop for that level, then the pistol and play.</summary>
	static string[] FromLevels(int level) => new[] { "wait 2.5", "SelectLevel.OnIconClick " + level, "wait 1.5", "Upgrade.OnBuyrSelectClick" };

	/// <summary>
	/// The menu ignores Start for a while after opening: in MenuTests, 1.3 is too soon and 1.4
	/// works. That is why the route begins with a wait of 1.5.
	/// </summary>
	static string[] Play(int level) => new[] { "wait 1.5", "Menu.OnStartClick" }.Concat(FromLevels(level)).ToArray();

	[Fact]
	public void LevelStartsWithItsEnemiesMusicAndMinimap() {
		// The ad and theme music print before the level's screen, so they are looked for in all of
		// started. The counter and minimap marks are looked for in shown alone.
		string started = Game.Begin(Play(1)), shown = Game.Screen(started);
		Assert.StartsWith("== level1", shown);
		Assert.Contains("EnemiesLeft \"ENEMIES LEFT-3\"", shown);
		Assert.Contains("Ads: InGame page ad", started);
		Assert.Contains("Sound playing: Theme (loop)", started);
		Assert.DoesNotContain("Sound playing: Pickup", started);
		Assert.Contains("Dot(Clone) RGBA(0.000, 1.000, 0.000, 1.000) at (0.0, 0.0, 0.0)", shown);
		foreach (string at in new[] { "(20.0, 40.0, 0.0)", "(-30.0, 15.0, 0.0)", "(10.0, -25.0, 0.0)" }) Assert.Contains(Red + " at " + at, shown);
		foreach (string at in new[] { "(30.0, 10.0, 0.0)", "(-15.0, -20.0, 0.0)" }) Assert.Contains(Yellow + " at " + at, shown);
	}

	[Fact]
	public void KillingEveryEnemyWinsTheLevel() {
		Game.Begin(Play(4));
		// 0.3 after the kill the red mark is gone, but the counter still reads 3. It shows 2 only
		// once 2 has passed in all.
		string shown = Game.Screen(Game.Do("hit Enemy1 100", "wait 0.3"));
		Assert.Equal(2, Game.Count(shown, Red));
		Assert.Contains("ENEMIES LEFT-3", shown);
		Assert.Contains("ENEMIES LEFT-2", Game.Do("wait 1.7"));
		shown = Game.Screen(Game.Do("touch CrashZone Enemy2", "hit Enemy3 100", "wait 2"));
		Assert.Contains("ENEMIES LEFT-0", shown);
		Assert.DoesNotContain("LevelComplete", shown);
		shown = Game.Do("wait 2");
		// Coins rise from a fresh start's 1000 by the 2600 reward to 3600. Entry 4 of the mission
		// locks, the fifth one, turns false before Play(5) below starts level 5.
		Assert.Contains("LevelComplete/reward \"2600\"", shown);
		Assert.Equal(3600, GameManager.Coins);
		Assert.False(PlayerPrefsX.GetBoolArray("PathOfGloryMissionLocks", true, 20)[4]);
		Assert.Contains("Play Games: score 26000 pushed", shown);
		Assert.Contains("Play Games: achievement 1 unlocked", shown);
		Assert.Contains("OldPrice \"$9.99\"", shown);
		Assert.Contains("DiscountPrice \"$4.99\"", shown);
		Assert.Contains("Ads: LevelComplete page ad, after 2 s", shown);
		Assert.Contains("G+: sign-in button shown", shown);
		shown = Game.Screen(Game.Do("LevelComplete.OnHomeClick"));
		Assert.StartsWith("== Menu", shown);
		Assert.Contains("Canvas/Menu/Start", shown);
		// A fallen enemy whose body is gone before its check still leaves the list.
		Game.Do(Play(5).Append("hit Enemy1 100").ToArray());
		// The object is destroyed straight after the hit, with no wait in between. Win.Skip(1)
		// then kills only Enemy2 and Enemy3.
		Object.Destroy(GameObject.Find("Enemy1"));
		Assert.Contains("LevelComplete/reward", Game.Do(Win.Skip(1).ToArray()));
	}

	[Fact]
	public void NextAfterAWinRatesSharesOrReturnsToLevelSelect() {
		Game.Begin(Play(2));
		// What Next does differs by level: the rating popup after level 2, sharing after level 3,
		// and level select straight away after level 4. Closing either popup lands on level
		// select, so the following rounds use FromLevels, not Play.
		string shown = Game.Do(Win.Append("LevelComplete.OnNextLevelClick").ToArray());
		Assert.Contains("Rateus/ratetext \"Enjoying the missions? Rate us!\"", Game.Screen(shown));
		shown = Game.Do("UIManager.OnRateBtnClick", "LevelComplete.OnMoreGamesClick", "LevelComplete.OnWatchVideoClick", "LevelComplete.OnDiscountButtonClick");
		Assert.Contains("Ads: the store's rating page", shown);
		Assert.Contains("Ads: more games page", shown);
		Assert.Contains("Ads: no rewarded video to show", shown);
		Assert.Contains("Billing: discount_offer was not paid", shown);
		Assert.Contains("Canvas/SelectLevel/", Game.Screen(Game.Do("UIManager.OnRateCloseClick")));

		shown = Game.Do(FromLevels(3).Concat(Win).Append("LevelComplete.OnNextLevelClick").ToArray());
		Assert.DoesNotContain("achievement", shown);
		Assert.Contains("Shareus/sharetext \"Tell your friends about your victory!\"", Game.Screen(shown));
		Assert.Contains("Facebook: share dialog", Game.Do("UIManager.OnShareBtnClick"));
		Assert.Contains("Canvas/SelectLevel/", Game.Screen(Game.Do("UIManager.OnShareCloseClick")));

		shown = Game.Screen(Game.Do(FromLevels(4).Concat(Win).Append("LevelComplete.OnNextLevelClick").ToArray()));
		Assert.StartsWith("== Menu", shown);
		Assert.Contains("Canvas/SelectLevel/", shown);
	}

	[Fact]
	public void HeroDeathFailsTheLevel() {
		Game.Begin(Play(1));
		string shown = Game.Do("hit HERO 100");
		Assert.Contains("Canvas/LevelFail/Retry", Game.Screen(shown));
		Assert.Contains("Ads: LevelFail page ad, after 1 s", shown);
		Assert.Contains("G+: sign-in button shown", shown);
		// The level runs on under the fail popup: the hit and wait still take the counter to 2.
		// Retrying then restarts level 1 at 3 with the popup gone.
		shown = Game.Do("LevelFail.OnMoreClick", "LevelFail.OnUnlockAllMissionsClick", "LevelFail.WatchVidClick", "hit Enemy1 100", "wait 2");
		Assert.Contains("Ads: more games page", shown);
		Assert.Contains("Billing: unlock_missions was not paid", shown);
		Assert.Contains("Ads: no rewarded video to show", shown);
		Assert.Contains("ENEMIES LEFT-2", Game.Screen(shown));
		shown = Game.Screen(Game.Do("LevelFail.OnRetryClick"));
		Assert.StartsWith("== level1", shown);
		Assert.Contains("ENEMIES LEFT-3", shown);
		Assert.DoesNotContain("LevelFail", shown);
		Assert.Contains("Canvas/LevelFail/Retry", Game.Do("touch CrashZone HERO"));
		Assert.Contains("Canvas/Menu/Start", Game.Screen(Game.Do("LevelFail.OnHomeClick")));
	}

	[Fact]
	public void PauseStopsTheGameUntilClosed() {
		Game.Begin(Play(1));
		Assert.Contains("Pause/popup/Audio <audio_on>", Game.Do("UIManager.ShowPause"));
		Assert.True(GameManager.Paused);
		Assert.Contains("Pause/popup/Audio <audio_off>", Game.Do("Pause.OnAudClick"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("Pause/popup/Audio <audio_on>", Game.Do("Pause.OnAudClick"));
		Assert.DoesNotContain("Canvas/Pause", Game.Screen(Game.Do("Pause.OnCloseClick")));
		Assert.False(GameManager.Paused);
		string shown = Game.Screen(Game.Do("hit Enemy1 100", "wait 2", "UIManager.ShowPause", "Pause.OnReplayClick"));
		Assert.StartsWith("== level1", shown);
		Assert.Contains("ENEMIES LEFT-3", shown);
		Assert.False(GameManager.Paused);
		Assert.StartsWith("== Menu", Game.Screen(Game.Do("UIManager.ShowPause", "Pause.OnMGClick")));
	}

	[Fact]
	public void HealthPackHealsTheHeroOnce() {
		Game.Begin(Play(1));
		CharacterHealth hero = GameObject.Find("HERO").GetComponent<CharacterHealth>();
		AssignHealth first = GameObject.Find("Health1").GetComponent<AssignHealth>();
		Game.Do("touch Health1 HERO");
		Assert.Equal(100, hero.Health);
		Assert.True(first.box.activeSelf);
		// Both results fit adding 50 capped at 100: from 70 the hero is back at 100, and from 20
		// at 70. A used pack hides its box and child 1, plays Pickup, loses its yellow mark and is
		// gone 5.6 later.
		foreach ((string name, string damage, float healed) in new[] { ("Health1", "30", 100f), ("Health2", "80", 70f) }) {
			GameObject pack = GameObject.Find(name);
			string shown = Game.Do("hit HERO " + damage, "touch " + name + " HERO", "wait 0.3");
			Assert.Equal(healed, hero.Health);
			Assert.False(pack.GetComponent<AssignHealth>().box.activeSelf);
			Assert.Contains("Sound playing: Pickup", shown);
			Assert.Equal(name == "Health1" ? 1 : 0, Game.Count(Game.Screen(shown), Yellow));
			Assert.NotNull(GameObject.Find("HealEffect(Clone)"));
			Assert.False(pack.transform.GetChild(1).gameObject.activeSelf);
			Game.Do("wait 5.6");
			Assert.Null(GameObject.Find(name));
		}
	}

	[Fact]
	public void BlasterGoesOffForTheHeroOnly() {
		Game.Begin(Play(1));
		GameObject blaster = GameObject.Find("Blaster");
		GameObject explosion = blaster.transform.GetChild(0).gameObject;
		// An enemy touching the Blaster leaves its explosion child inactive. After HERO touches
		// it, the explosion is on at 4.8 and the Blaster is destroyed by 5.0.
		Game.Do("touch Blaster Enemy1");
		Assert.False(explosion.activeSelf);
		Game.Do("touch Blaster HERO", "wait 4.8");
		Assert.True(explosion.activeSelf && blaster);
		Game.Do("wait 0.2");
		Assert.False(blaster);
	}

	[Fact]
	public void MusicPlayerStartsAndStopsItsParallelClip() {
		Game.Begin(Play(1));
		Assert.Contains("Sound playing: Alarm", Game.Do("RPlayer.PlayClip1"));
		Assert.Contains("Sound stopped: Alarm", Game.Do("RPlayer.StopClip1"));
	}
}
