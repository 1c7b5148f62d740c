/*
 * Drives the main menu and its panels through Game, calling button handlers by name with waits
 * between them. The tests check the last screen printed, the printed service lines, and state such
 * as AudioListener.volume, SelectLevel._openedlevel, GameManager.currentweapon and PlayerPrefsX
 * arrays. Clicks made too soon after a screen opens are ignored, as the first test and
 * LevelSelectShowsLocksAndOpensTheShop show. So the waits, 1.5 after the menu opens and 2.5 after
 * a panel opens, are part of each route.
 */
using CoverShooter;
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// This is the route from a fresh start to the shop for level 1, kept as one string and split
	/// on '|'. Unlike LevelTests.Play, it stops before Upgrade.OnBuyrSelectClick, so the tests
	/// start inside the shop.
	/// </summary>
	const string Shop = "wait 1.5|Menu.OnStartClick|wait 2.5|SelectLevel.OnIconClick 1|wait 1.5";

	[Fact]
	public void MainMenuOpensLockedForItsAnimation() {
		string opened = Game.Begin();
		Assert.Contains("Ads: Menu page ad", opened);
		Assert.Contains("Canvas/Menu/PlayGames/Label \"Sign In\"", opened);
		// Start is pressed at 0 and again at 1.3, and the menu stays up. A press at 1.4 opens
		// level select, which is why other routes wait 1.5.
		Assert.Contains("Canvas/Menu/Start", Game.Screen(Game.Do("Menu.OnStartClick", "wait 1.3", "Menu.OnStartClick")));
		Assert.Contains("Canvas/SelectLevel/", Game.Screen(Game.Do("wait 0.1", "Menu.OnStartClick")));
	}

	[Fact]
	public void MenuButtonsOpenEachPanelAndBackReturns() {
		Game.Begin("wait 1.5");
		foreach ((string open, string panel, string back) in new[] {
			("Menu.OnStartClick", "SelectLevel", "SelectLevel.OnBackClick"), ("Menu.OnStoreClick", "Store", "Store.OnBackClick"),
			("Menu.OnSettingClick", "Settings", "Settings.OnHomeClick"), ("Menu.OnCashClick", "CoinPurchases", "CoinPurchases.OnBackClick") }) {
			string shown = Game.Screen(Game.Do(open));
			Assert.Contains("Canvas/" + panel + "/", shown);
			Assert.DoesNotContain("Canvas/Menu/", shown);
			shown = Game.Screen(Game.Do("wait 2.5", back, "wait 1.5"));
			Assert.Contains("Canvas/Menu/Start", shown);
			Assert.DoesNotContain("Canvas/" + panel + "/", shown);
		}
		// Reads the private static event by reflection after the menu has been shown again four
		// times. Exactly one handler means that returning to the menu does not add another sign-in
		// subscription each time.
		var signIn = (System.Delegate)typeof(PlayGameServicesHandler).GetField("PlayGamesSignInEvent",
			System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		Assert.Single(signIn.GetInvocationList());
	}

	[Fact]
	public void PlayGamesButtonSignsInAndOut() {
		Game.Begin();
		Assert.Contains("PlayGames/Label \"Sign Out\"", Game.Do("Menu.OnPlayGamesClick"));
		Assert.Contains("PlayGames/Label \"Sign In\"", Game.Do("Menu.OnPlayGamesClick"));
		string shown = Game.Do("Menu.OnLeaderBoardsClick", "Menu.OnAchievementsClick");
		Assert.Contains("Play Games: leaderboard", shown);
		Assert.Contains("Play Games: achievements", shown);
	}

	[Fact]
	public void SettingsAudioButtonTurnsSoundOffAndOn() {
		Game.Begin("wait 1.5", "Menu.OnSettingClick");
		Assert.Contains("Settings/Audio <audio_off>", Game.Do("Settings.OnAudioClick"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("Settings/Audio <audio_on>", Game.Do("Settings.OnAudioClick"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void StoreShowsStoredPricesAndBillingAnswersUnpaid() {
		Game.Begin();
		// These are set after Begin's DeleteAll and before the store opens. A stored price is
		// shown on its button. An empty one shows BUY with the button not interactable. A key
		// never set, guns_and_levels, shows BUY with its button left interactable.
		PlayerPrefs.SetString("no_ads", "$1.99");
		PlayerPrefs.SetString("unlock_guns", "");
		string shown = Game.Screen(Game.Do("wait 1.5", "Menu.OnStoreClick"));
		Assert.Contains("Store/NoAds/Buy \"$1.99\"", shown);
		Assert.Contains("Store/UnlockGuns/Buy \"BUY\"", shown);
		Assert.Contains("Store/UnlockGuns/Buy [not interactable]", shown);
		Assert.Contains("Store/GunsAndLevels/Buy \"BUY\"", shown);
		Assert.DoesNotContain("GunsAndLevels/Buy [not interactable]", shown);
		string bought = Game.Do("Store.OnNoAdsClick", "Store.OnGunsPurchaseClick", "Store.OnGunsAndLevelsClick");
		foreach (string id in new[] { "no_ads", "unlock_guns", "guns_and_levels" }) Assert.Contains("Billing: " + id + " was not paid", bought);
		// Entry 1 stays true after the unpaid purchase. ShopBrowsesBuysAndSelectsGuns shows it
		// turning false once the SMG is bought, so true means still locked.
		Assert.True(PlayerPrefsX.GetBoolArray("LineOfControlWeapons", true, 10)[1]);
		Assert.Contains("Canvas/CoinPurchases/", Game.Screen(Game.Do("Store.OnPurchaseCoinsClick")));
	}

	[Fact]
	public void LevelSelectShowsLocksAndOpensTheShop() {
		string shown = Game.Screen(Game.Begin("wait 1.5", "Menu.OnStartClick"));
		Assert.Contains("Level1 <unlock_icn>", shown);
		Assert.DoesNotContain("Level1 [not interactable]", shown);
		Assert.Contains("Level2 <lock_icn>", shown);
		Assert.Contains("Level2 [not interactable]", shown);
		// Right after opening, level select ignores the icon click and stays up. After 2.5 the
		// same call opens the shop for level 4 and records it in _openedlevel.
		shown = Game.Do("SelectLevel.OnUnlockClick", "SelectLevel.OnIconClick 4");
		Assert.Contains("Billing: unlock_missions was not paid", shown);
		Assert.Contains("Level2 [not interactable]", Game.Screen(shown));
		Assert.Contains("Canvas/Upgrade/", Game.Screen(Game.Do("wait 2.5", "SelectLevel.OnIconClick 4")));
		Assert.Equal(4, SelectLevel._openedlevel);
		SelectLevel.UnlockAllLevels();
		shown = Game.Screen(Game.Do("wait 1.5", "Upgrade.OnBackClick"));
		Assert.Contains("Level20 <unlock_icn>", shown);
		Assert.DoesNotContain("[not interactable]", shown);
	}

	[Fact]
	public void ShopBrowsesBuysAndSelectsGuns() {
		// A fresh start has 1000 coins. Prev at the first gun stays on Pistol. Buying the SMG
		// takes 500, leaving 500, and clears its lock entry. The gun after it costs more than 500,
		// so that purchase is refused and coins stay unchanged.
		string shown = Game.Screen(Game.Begin(Shop.Split('|')));
		Assert.Contains("availablecoins \"1000\"", shown);
		Assert.Contains("gname \"Pistol\"", Game.Do("Upgrade.OnPrevGunClick"));
		shown = Game.Screen(Game.Do("Upgrade.OnNextGunClick"));
		Assert.Contains("gname \"SMG\"", shown);
		Assert.Contains("status \"LOCKED\"", shown);
		Assert.Equal(0.4f, Object.FindObjectOfType<Upgrade>().range.localScale.x);
		shown = Game.Screen(Game.Do("Upgrade.OnBuyrSelectClick"));
		Assert.Contains("availablecoins \"500\"", shown);
		Assert.Contains("status \"AVAILABLE\"", shown);
		Assert.False(PlayerPrefsX.GetBoolArray("LineOfControlWeapons", true, 10)[1]);
		shown = Game.Do("Upgrade.OnNextGunClick", "Upgrade.OnBuyrSelectClick");
		Assert.Contains("Toast: Not enough cash", shown);
		Assert.Contains("availablecoins \"500\"", Game.Screen(shown));
		shown = Game.Screen(Game.Do("Upgrade.OnNextGunClick", "Upgrade.OnNextGunClick", "Upgrade.OnNextGunClick"));
		Assert.Contains("gname \"Sniper Rifle\"", shown);
		Assert.Contains("Billing: unlock_guns was not paid", Game.Do("Upgrade.OnUnlockGunsClick"));
		// Three Next clicks from the refused gun reach the Sniper Rifle, so the three Prev clicks
		// below lead back to it. Once UnlockAllGuns has run, OnBuyrSelectClick selects it, sets
		// currentweapon to 2 and starts level 1.
		Upgrade.UnlockAllGuns();
		Assert.Contains("status \"AVAILABLE\"", Game.Do("Upgrade.OnPrevGunClick"));
		shown = Game.Do("Upgrade.OnPrevGunClick", "Upgrade.OnPrevGunClick", "Upgrade.OnBuyrSelectClick");
		Assert.Equal(2, GameManager.currentweapon);
		Assert.StartsWith("== level1", Game.Screen(shown));
	}

	[Fact]
	public void ShopSellsGearInPacksOfThree() {
		Game.Begin(Shop.Split('|'));
		int coins = 1000;
		// Each buy at slot 0 costs the listed price and gives 3 of the item, so coins go 1000,
		// 700, 450, 350. After three Next clicks the buy takes no coins, and slot 2 stays at 0.
		foreach ((string open, string item, int cost, System.Func<int, int> count) in new (string, string, int, System.Func<int, int>)[] {
			("Laucher", "Missile", 300, GameManager.GetMissiles), ("Jackets", "Jacket", 250, GameManager.GetJackets), ("Health", "Health", 100, GameManager.GetHealth) }) {
			string shown = Game.Do("Upgrade.Enable" + open, "Upgrade.OnPrev" + item + "Click", "Upgrade.OnBuy" + item + "Click");
			coins -= cost;
			Assert.Contains("availablecoins \"" + coins + "\"", shown);
			Assert.Contains("status \"3\"", Game.Screen(shown));
			Assert.Equal(3, count(0));
			shown = Game.Screen(Game.Do("Upgrade.OnNext" + item + "Click", "Upgrade.OnNext" + item + "Click", "Upgrade.OnNext" + item + "Click",
				"Upgrade.OnBuy" + item + "Click"));
			Assert.Contains("availablecoins \"" + coins + "\"", shown);
			Assert.Contains("status \"0\"", shown);
			Assert.Equal(0, count(2));
		}
	}

	[Fact]
	public void CoinPurchasesShowTheBoard() {
		string shown = Game.Screen(Game.Begin("wait 1.5", "Menu.OnCashClick"));
		// Six offers each show BUY on their Cost label, alongside the FreeVideo entry.
		Assert.Equal(6, shown.Split("/Cost \"BUY\"").Length - 1);
		Assert.Contains("Canvas/CoinPurchases/FreeVideo", shown);
		Assert.Contains("Canvas/Menu/Start", Game.Do("CoinPurchases.OnBackClick"));
	}
}
