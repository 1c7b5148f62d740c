/*
 * Drives the mission select screen. On each enable it greys out and disables the icons of missions
 * marked locked in saved preferences, and pops the panel's sprites in with staggered elastic
 * scaling. Back, more and icon clicks are ignored until 2.5 seconds have passed. A clicked mission
 * number is kept in the static _openedlevel, which the upgrade screen later reads to pick the
 * scene to load. Static helpers clear lock flags in the same saved array.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoverShooter{
public class SelectLevel : MonoBehaviour {

	public Sprite lock_icn;
	public Sprite unlock_icn;
	public GameObject[] icons;

	public GameObject loading;
	public GameObject[] spr;
	[Header("DetailPopup")]
	public GameObject popup;
	public Text mission,reward,location,desc_title,desc_body;
	public Image desc_img,desc_locimg;

	public MissionDetails[] _missiondetails;

	bool enabletimerbuttons;

	/// <summary>
	/// 1-based mission number shared across screens; the upgrade screen loads the scene named
	/// "level" followed by it, so 3 loads "level3".
	/// </summary>
	public static int _openedlevel=1;

	void OnEnable(){
		enabletimerbuttons = false;
		loading.SetActive (false);
		popup.SetActive (false);
		SetLockCheck ();

		float animdelay = 0;
		for (int i=0; i<spr.Length; i++) {
			
			iTween.ScaleFrom(spr[i].gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"easeType",iTween.EaseType.easeOutElastic,"delay",animdelay));

			// Each sprite starts 0.075 s after the previous one, so the fifth begins at 0.3 s.
			animdelay += 0.075f;
		}

		Invoke ("EnableAllButtons", 2.5f);

	}

	void EnableAllButtons(){

		enabletimerbuttons = true;
	}

	public void OnBackClick(){
		if (enabletimerbuttons) {
			UIManager.obj.ShowMenu ();
		}
	}

	public void OnMoreClick(){
		if (enabletimerbuttons) {
			
			AdsManager.Instance.ShowMoreGames ();
		}
	}
	
	public void OnIconClick(int levno){
		if (enabletimerbuttons) {
			_openedlevel = levno;
			UIManager.obj.ShowUpgrade ();
		}
	}

	void SetLockCheck(){
		// Asks for 20 flags with true as the default, then forces index 0 to false so the first
		// mission is always playable; flag i drives icons[i].
		bool[] Locks=PlayerPrefsX.GetBoolArray("PathOfGloryMissionLocks",true,20);
		Locks [0] = false;
		for (int i=0; i<Locks.Length; i++) {
			if(Locks[i]){
				icons[i].GetComponent<Image>().sprite=lock_icn;
				Color cl = icons[i].transform.GetChild(0).GetComponent<Text>().color;
				cl.a=0.2f;
				icons[i].transform.GetChild(0).GetComponent<Text>().color=cl;
				icons[i].GetComponent<Button>().interactable=false;
			}
			else{
				icons[i].GetComponent<Image>().sprite=unlock_icn;
				Color cl = icons[i].transform.GetChild(0).GetComponent<Text>().color;
				cl.a=1f;
				icons[i].transform.GetChild(0).GetComponent<Text>().color=cl;
				icons[i].GetComponent<Button>().interactable=true;
			}
		}

	}

	public static void UnlockLevel(int no){
		bool[] Locks=PlayerPrefsX.GetBoolArray("PathOfGloryMissionLocks",true,20);
		Locks [0] = false;
		// no is 1-based: UnlockLevel(3) clears index 2 and leaves the other flags as saved.
		Locks [no-1] = false;
		PlayerPrefsX.SetBoolArray ("PathOfGloryMissionLocks", Locks);
	}

	public static void UnlockAllLevels(){
		bool[] Locks=PlayerPrefsX.GetBoolArray("PathOfGloryMissionLocks",true,20);
		for (int i=0; i<Locks.Length; i++) {
			Locks [i] = false;
		}
		PlayerPrefsX.SetBoolArray ("PathOfGloryMissionLocks", Locks);
	}

	void ShowPopup(int lno){
		popup.SetActive (true);
		// lno is 1-based into _missiondetails, so mission 1 uses element 0.
		MissionDetails md=_missiondetails[lno-1];
		mission.text="Mission "+md.levelno;
		reward.text=md.rewardamt.ToString();
		location.text=md.locationname;
		desc_title.text=md.mission_head;
		desc_body.text=md.mission_description;
		desc_img.sprite=md.character_img;
		desc_locimg.sprite=md.location_img;
		iTween.ScaleFrom (popup.transform.GetChild (0).gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1));
		_openedlevel = lno;
	}

	public void OnPopupPlayClick(){
		UIManager.obj.ShowUpgrade ();
	}

	public void OnPopupCloseClick(){
		popup.SetActive (false);
	}

	public void OnUnlockClick(){
		Purchaser.Instance.BuyProductID (3);
	}

}
}
