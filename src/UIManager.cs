/*
 * Switches the menu scene's panels by deactivating all the others and activating one, and shows
 * in-level overlays for pause, win, fail, rate and share. The static obj points at the latest
 * instance from Awake, and other screens call through it. The static defaultpage survives scene
 * loads: closing the rate or share popup sets it to "levels" and loads the Menu scene, whose new
 * UIManager then opens level select in Awake. ShowMenu, ShowSettings and ShowLevels clear it
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour {
	
	public GameObject Menu;
	public GameObject SelectLevel;
	public GameObject Upgrade;
	public GameObject Settings;
	public GameObject CoinPurchases;
	public GameObject Store;
	public GameObject ExtCanvas;

	public GameObject Pause;
	public GameObject LevelComplete;
	public GameObject LevelFail;

	public GameObject Rateus;
	public GameObject Shareus;
	public static UIManager obj;

	public static string defaultpage=string.Empty;
	public static string present = string.Empty;
	public static string prevpage=string.Empty;

	void Awake(){
		
		// Each scene's UIManager replaces this reference with itself when it wakes.
		obj = this;

		if (defaultpage == "levels") {
			ShowLevels();
		}

		// Rate and share popups are optional; the check lets scenes without them skip the hide.
		if (Rateus) {
			HideRate ();
		}

		if (Shareus) {
			HideShare();
		}
	}

	public void ShowUpgrade(){
		Menu.SetActive (false);
		// Upgrade is switched off before being switched on, so its OnEnable runs again and
		// rebuilds the guns tab even when it was already showing.
		Upgrade.SetActive (false);
		SelectLevel.SetActive (false);
		Settings.SetActive (false);
		Store.SetActive (false);
		CoinPurchases.SetActive (false);

		Upgrade.SetActive (true);
	}


	public void ShowCoinPurchases(){
		Menu.SetActive (false);
		Upgrade.SetActive (false);
		SelectLevel.SetActive (false);
		Settings.SetActive (false);
		Store.SetActive (false);
		CoinPurchases.SetActive (true);

		Upgrade.SetActive (false);
	}

	public void ShowStore(){
		Menu.SetActive (false);
		Upgrade.SetActive (false);
		SelectLevel.SetActive (false);
		Settings.SetActive (false);
		Store.SetActive (true);
		CoinPurchases.SetActive (false);

		Upgrade.SetActive (false);
	}

	public void ShowSettings(){
		Menu.SetActive (false);
		Upgrade.SetActive (false);
		SelectLevel.SetActive (false);
		Settings.SetActive (true);
		Store.SetActive (false);
		CoinPurchases.SetActive (false);

		Upgrade.SetActive (false);
		defaultpage=string.Empty;
	}

	public void ShowMenu(){
		Menu.SetActive (true);
		Upgrade.SetActive (false);
		SelectLevel.SetActive (false);
		Settings.SetActive (false);
		Store.SetActive (false);
		CoinPurchases.SetActive (false);

		Upgrade.SetActive (false);

		defaultpage = string.Empty;
	}

	public void ShowLevels(){
		Menu.SetActive (false);
		Upgrade.SetActive (false);
		SelectLevel.SetActive (true);
		Settings.SetActive (false);
		Store.SetActive (false);
		CoinPurchases.SetActive (false);
		Upgrade.SetActive (false);
		defaultpage = "";
	}


	public void ShowFail(){
		LevelFail.SetActive (true);
	}
	
	public void ShowComplete(){
		// The win panel appears 2 seconds after the call.
		Invoke ("Complete", 2);
	}
	
	void Complete(){
		LevelComplete.SetActive (true);
	}
	
	public void ShowPause(){
		Pause.SetActive (true);
	}

	public void ShowBackPage(){
	}

	public void ShowRate(){
		Rateus.SetActive (true);
		if (AdsManager.Instance) {
			// Text comes from AdsManager only when its instance exists; otherwise the authored
			// text stays.
			Rateus.transform.Find("ratetext").GetComponent<Text>().text=AdsManager.Instance.rateMessage;
		}
		iTween.ScaleFrom (Rateus, iTween.Hash ("x", 0, "y", 0, "time", 0.5f));
	}

	public void OnRateBtnClick(){
		AdsManager.Instance.RateGame ();
	}

	public void HideRate(){
		Rateus.SetActive (false);
	}

	public void OnRateCloseClick(){
		HideRate ();
		defaultpage = "levels";
		Application.LoadLevel ("Menu");
	}

	public void ShowShare(){
		Shareus.SetActive(true);
		if (AdsManager.Instance) {
			Shareus.transform.Find("sharetext").GetComponent<Text>().text=AdsManager.Instance.shareMessage;
		}
		
		iTween.ScaleFrom (Shareus, iTween.Hash ("x", 0, "y", 0, "time", 0.5f));
	}

	public void OnShareBtnClick(){
		FacebookHandler.Instance.Share ();
	}

	public void HideShare(){
		Shareus.SetActive (false);
	}

	public void OnShareCloseClick(){
		HideShare ();
		defaultpage = "levels";
		Application.LoadLevel ("Menu");
	}
}
