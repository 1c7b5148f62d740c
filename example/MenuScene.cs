// The scene "Menu", built in code as its scene file would hold it.
using System.Collections.Generic;
using System.Linq;
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;

public static partial class Program {
	/// <summary>
	/// Mission rewards in level order: level n gets rewards[n - 1], so level 1 gives 2000 and level
	/// 20 gives 25000; the twenty entries match the twenty levels built below.
	/// </summary>
	static readonly int[] rewards = { 2000, 2200, 2400, 2600, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 9000, 10000, 12000, 15000, 20000, 25000 };

	static void MenuScene() {
		// The services are built only on the first load of Menu: Service<T>.Awake stores the
		// instance in a static field and marks its object DontDestroyOnLoad, so on a later load
		// Instance is still live and no second set is made.
		if (!AdsManager.Instance) {
			GameObject services = Obj("Services");
			AdsManager ads = services.AddComponent<AdsManager>();
			// Purchaser.BuyProductID looks products up by index into this array, so the order of
			// these ids is the order of the indices used to buy them.
			ads.productIds = new[] { "no_ads", "unlock_guns", "guns_and_levels", "unlock_missions", "discount_offer" }
				.Select(id => new AdsManager.Product { id = id }).ToArray();
			ads.rateLevels = new List<int> { 2 };
			ads.shareLevels = new List<int> { 3 };
			ads.rateMessage = "Enjoying the missions? Rate us!";
			ads.shareMessage = "Tell your friends about your victory!";
			ads.levelFailAdDelay = 1;
			ads.levelCompleteAdDelay = 2;
			services.AddComponent<Purchaser>();
			services.AddComponent<PlayGameServicesHandler>();
			services.AddComponent<GPlusButtonHandler>();
			services.AddComponent<FacebookHandler>();
		}
		GameObject canvas = Obj("Canvas");

		GameObject menuPanel = Obj("Menu", canvas);
		Menu menu = menuPanel.AddComponent<Menu>();
		// pgsText is a Label inside the sixth button, PlayGames, so that button's index in spr
		// must stay 5.
		menu.spr = Buttons(menuPanel, "More", "Start", "Store", "Settings", "Cash", "PlayGames");
		menu.pgsText = Label("Label", menu.spr[5]);

		// Every panel except Menu is made inactive, so only Menu's scripts get Awake and OnEnable
		// when the scene is built.
		GameObject levelsPanel = Obj("SelectLevel", canvas, false);
		SelectLevel levels = levelsPanel.AddComponent<SelectLevel>();
		Fill(levels, levelsPanel, "lock_icn", "unlock_icn", "loading", "popup");
		// These are twenty level buttons, Level1 to Level20, each with a Number label; icons[n -
		// 1] is level n, and spr holds the same array.
		levels.icons = Enumerable.Range(1, 20).Select(n => {
			GameObject icon = Btn("Level" + n, levelsPanel);
			Label("Number", icon, n.ToString());
			return icon;
		}).ToArray();
		levels.spr = levels.icons;
		// The mission texts and images are made under a Window object inside the popup; Fill gives
		// each field an object of that field's own type.
		Fill(levels, Obj("Window", levels.popup), "mission", "reward", "location", "desc_title", "desc_body", "desc_img", "desc_locimg");
		// For level 3, rewardamt is rewards[2] = 2400, and the images are placeholders named
		// character3 and location3.
		levels._missiondetails = Enumerable.Range(1, 20).Select(n => new MissionDetails {
			levelno = n, rewardamt = rewards[n - 1], locationname = "Sector " + n, mission_head = "Mission " + n,
			mission_description = "Clear the sector of every enemy.", character_img = Art("character" + n), location_img = Art("location" + n)
		}).ToArray();

		GameObject shop = Obj("Upgrade", canvas, false);
		Upgrade upgrade = shop.AddComponent<Upgrade>();
		Fill(upgrade, shop, "availablecoins", "gunstrip", "lockbtn", "guncostdisp", "range", "accuracy", "stability", "status", "gundescription",
			"gname", "loading", "gun_blue", "gun_green", "laun_blue", "laun_green", "jack_blue", "jack_green", "health_blue", "health_green", "nmainimage");
		// guncost is made under guncostdisp, so this call must follow the Fill above, which made
		// guncostdisp.
		Fill(upgrade, upgrade.guncostdisp, "guncost");
		upgrade.launcherstrip = Obj("launcherstrip", shop, false);
		upgrade.jacketstrip = Obj("jacketstrip", shop, false);
		upgrade.healthstrip = Obj("healthstrip", shop, false);
		// There are five gun models for the five GunDesc entries and the five nimages; the other
		// three strips get three models each, matching their three-entry item lists.
		upgrade.UpgradeWeapon = Models(Obj("GunModels", shop), "Gun", 5);
		upgrade.UpgradeLauncher = Models(upgrade.launcherstrip, "Launcher", 3);
		upgrade.UpgradeJacket = Models(upgrade.jacketstrip, "Jacket", 3);
		upgrade.UpgradeHealth = Models(upgrade.healthstrip, "Health", 3);
		// The button order is fixed: indices 0 to 3 are the four category icons stored below, and
		// 4 is the buy-or-select button whose label is inbuyrsel.
		upgrade.spr = Buttons(shop, "GunIcon", "LauncherIcon", "JacketIcon", "HealthIcon", "BuyOrSelect", "Back");
		upgrade.gunicon = upgrade.spr[0];
		upgrade.launchericon = upgrade.spr[1];
		upgrade.jacketicon = upgrade.spr[2];
		upgrade.healthicon = upgrade.spr[3];
		upgrade.inbuyrsel = Label("Label", upgrade.spr[4]);
		upgrade.nimages = Enumerable.Range(1, 5).Select(n => Art("gun" + n)).ToArray();
		upgrade.GunDesc = new[] {
			new Guns { name = "Pistol", description = "A sidearm that never lets you down.", cost = 0, range = 0.3f, accuracy = 0.6f, stability = 0.8f },
			new Guns { name = "SMG", description = "Fast fire at close range.", cost = 500, range = 0.4f, accuracy = 0.5f, stability = 0.6f },
			new Guns { name = "Assault Rifle", description = "The all-round soldier's gun.", cost = 800, range = 0.6f, accuracy = 0.7f, stability = 0.5f },
			new Guns { name = "Shotgun", description = "Clears a room in one shot.", cost = 1500, range = 0.2f, accuracy = 0.4f, stability = 0.7f },
			new Guns { name = "Sniper Rifle", description = "One shot from across the map.", cost = 2500, range = 1f, accuracy = 0.9f, stability = 0.4f },
		};
		upgrade.LauncherDesc = new[] {
			new Launchers { name = "Grenades", cost = 300, description = "Three hand grenades." },
			new Launchers { name = "Rockets", cost = 600, description = "Three rockets for the launcher." },
			new Launchers { name = "Missiles", cost = 1200, description = "Three guided missiles." },
		};
		upgrade.JacketDesc = new[] {
			new Jackets { name = "Light Vest", cost = 250, description = "Three light vests." },
			new Jackets { name = "Kevlar", cost = 500, description = "Three kevlar jackets." },
			new Jackets { name = "Heavy Armour", cost = 1000, description = "Three suits of heavy armour." },
		};
		upgrade.HealthDesc = new[] {
			new HealthBars { name = "Bandage", cost = 100, description = "Three bandages." },
			new HealthBars { name = "Medkit", cost = 200, description = "Three medkits." },
			new HealthBars { name = "Field Surgery", cost = 400, description = "Three full heals." },
		};

		GameObject settingsPanel = Obj("Settings", canvas, false);
		Settings settings = settingsPanel.AddComponent<Settings>();
		Fill(settings, settingsPanel, "audio_on", "audio_off");
		settings.spr = Buttons(settingsPanel, "Audio", "Home", "More");
		// Btn gives each button an Image, so the Audio button's Image is used as audio_icon.
		settings.audio_icon = settings.spr[0].GetComponent<Image>();

		GameObject coinsPanel = Obj("CoinPurchases", canvas, false);
		CoinPurchases coins = coinsPanel.AddComponent<CoinPurchases>();
		coins.board = Obj("Board", coinsPanel);
		// There are six coin-pack buttons on the board; allcosts keeps only their Cost labels, in
		// pack order.
		coins.allcosts = Buttons(coins.board, "Small", "Medium", "Large", "Booster", "Pro", "Ultimate").Select(pack => Label("Cost", pack)).ToArray();
		coins.vidbtn = Btn("FreeVideo", coinsPanel);

		GameObject storePanel = Obj("Store", canvas, false);
		Store store = storePanel.AddComponent<Store>();
		// Each store row has an Icon and a Buy object with a Button and a Text; the Text is
		// returned so the three text fields can be set from it.
		Text[] prices = new[] { "NoAds", "UnlockGuns", "GunsAndLevels" }.Select(row => {
			GameObject o = Obj(row, storePanel);
			Picture("Icon", o, row);
			GameObject buy = Obj("Buy", o);
			buy.AddComponent<Button>();
			return buy.AddComponent<Text>();
		}).ToArray();
		store.noads_text = prices[0];
		store.guncost_text = prices[1];
		store.gunsnlvls_text = prices[2];
		// spr holds Back, Coins, then the three rows' Buy objects, each reached as a price Text's
		// parent, so indices 2 to 4 follow the row order.
		store.spr = Buttons(storePanel, "Back", "Coins").Concat(prices.Select(p => p.transform.parent.gameObject)).ToArray();

		// UIManager is made last, after all six panels exist, and is given each of them.
		UIManager ui = Obj("UIManager").AddComponent<UIManager>();
		ui.Menu = menuPanel;
		ui.SelectLevel = levelsPanel;
		ui.Upgrade = shop;
		ui.Settings = settingsPanel;
		ui.CoinPurchases = coinsPanel;
		ui.Store = storePanel;
	}

	/// <summary>
	/// Only the first model is active: with count 3, Launcher1 is shown, and Launcher2 and
	/// Launcher3 are made inactive.
	/// </summary>
	static GameObject[] Models(GameObject parent, string name, int count) =>
		Enumerable.Range(1, count).Select(n => Obj(name + n, parent, n == 1)).ToArray();
}
