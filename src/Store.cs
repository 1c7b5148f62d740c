/*
 * Store panel that labels three purchase rows from strings saved under the first three product ids
 * of AdsManager, pops its sprites in with a staggered scale and hands each buy button's product
 * index to Purchaser.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour {

	public Text noads_text,guncost_text,gunsnlvls_text;

	public GameObject[] spr;

	void OnEnable(){

		print ("GOT IN STORE..");

		// GetString returns "BUY" when nothing is saved under the id.
		noads_text.text = PlayerPrefs.GetString (AdsManager.Instance.productIds[0].id,"BUY");
		guncost_text.text = PlayerPrefs.GetString (AdsManager.Instance.productIds[1].id,"BUY");
		gunsnlvls_text.text = PlayerPrefs.GetString (AdsManager.Instance.productIds[2].id,"BUY");
		
		float animdelay = 0;
		for (int i=0; i<spr.Length; i++) {
			
			iTween.ScaleFrom(spr[i].gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"easeType",iTween.EaseType.easeOutElastic,"delay",animdelay,"islocal",true));
			
			animdelay += 0.09f;
		}

		// A saved empty string still shows BUY but disables the button in that row; spr[2], spr[3]
		// and spr[4] are the rows for product indexes 0, 1 and 2.
		if (noads_text.text == string.Empty) {
			noads_text.text="BUY";
			spr[2].transform.GetChild(1).GetComponent<Button>().interactable=false;
		}
		if (guncost_text.text == string.Empty) {
			guncost_text.text="BUY";
			spr[3].transform.GetChild(1).GetComponent<Button>().interactable=false;
		}
		if (gunsnlvls_text.text == string.Empty) {
			gunsnlvls_text.text="BUY";
			spr[4].transform.GetChild(1).GetComponent<Button>().interactable=false;
		}

	}

	public void OnBackClick(){
		
		UIManager.obj.ShowMenu ();

	}

	public void OnPurchaseCoinsClick(){
		
		UIManager.obj.ShowCoinPurchases ();

	}

	public void OnNoAdsClick(){
		Purchaser.Instance.BuyProductID (0);
	}

	public void OnGunsPurchaseClick(){
		Purchaser.Instance.BuyProductID (1);
	}

	public void OnGunsAndLevelsClick(){
		Purchaser.Instance.BuyProductID (2);
	}

	public void OnMoreClick(){
		AdsManager.Instance.ShowMoreGames ();
	}

}
