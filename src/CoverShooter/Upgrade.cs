/*
 * Runs the loadout screen shown between mission select and play, with four tabs: guns, launchers,
 * jackets and health. Guns are one-time unlocks kept as saved lock flags and bought with
 * GameManager coins; the other three are consumables where each purchase adds 3 to a count held by
 * GameManager. The tabs share one set of labels plus the cost and lock widgets, so each Enable
 * method switches the other tabs off and rewrites the texts. Picking an owned gun sets
 * GameManager.currentweapon and loads the mission scene chosen on the select screen, while the
 * string showing records the open tab and lets Update spin the current gun.
 */
using UnityEngine;
using UnityEngine.UI;
using CoverShooter;

namespace CoverShooter{
public class Upgrade : MonoBehaviour {

	public Text availablecoins;
	public GameObject gunstrip,launcherstrip,jacketstrip,healthstrip,lockbtn,guncostdisp;
	public GameObject[] UpgradeWeapon,UpgradeLauncher,UpgradeJacket,UpgradeHealth;
	public Transform range,accuracy,stability;

	public Text status,guncost,gundescription,gname,inbuyrsel;
	public GameObject gunicon,launchericon,jacketicon,healthicon;
	public Sprite gun_blue,gun_green,laun_blue,laun_green,jack_blue,jack_green,health_blue,health_green;
	/// <summary>
	/// Positions within each tab's model and description arrays; the gun index is reloaded from
	/// GameManager on enable, while the other three keep their values between visits.
	/// </summary>
	int _currentgunindex,_currentmissileindex,_currentjacketindex,_currenthealthindex;

	public Sprite[] nimages;
	public Image nmainimage;

	/// <summary>
	/// Name of the open tab; "guns" is what makes Update rotate the shown gun, and DisableGuns
	/// clears it.
	/// </summary>
	string showing;
	public GameObject loading;

	[Header("Gun Description")]
	public Guns[] GunDesc;
	public Launchers[] LauncherDesc;
	public Jackets[] JacketDesc;
	public HealthBars[] HealthDesc;

	public GameObject[] spr;
	/// <summary>
	/// Gates only the back button, which stays inert for 1.5 s after the screen opens while the
	/// pop-in animations play.
	/// </summary>
	bool enabletimerbuttons;

	void OnEnable(){

		enabletimerbuttons = false;

		availablecoins.text = GameManager.Coins.ToString ();
		loading.SetActive (false);
		// The screen always opens on the guns tab with the other three strips hidden.
		EnableGuns ();
		DisableLauncher ();
		DisableJackets ();
		DisableHealth ();

		float animdelay = 0;
		for (int i=0; i<spr.Length; i++) {
			
			// With a 0.075 s step, the sixth sprite starts its half-second pop at 0.375 s; scaling
			// is in local space.
			iTween.ScaleFrom(spr[i].gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"easeType",iTween.EaseType.easeOutElastic,"delay",animdelay,"islocal",true));

			animdelay += 0.075f;
		}

		Invoke ("EnableButtons", 1.5f);

	}

	void EnableButtons(){

		enabletimerbuttons = true;
	}

	public void OnGunIcnClick(){
		// Skips the rebuild when guns are already shown, so a repeat click does not restart the
		// pop animation or reset the index.
		if(showing!="guns"){
			EnableGuns();
			DisableJackets();
			DisableHealth();
			DisableLauncher();
		}
	}

	public void OnBackClick(){

		if (enabletimerbuttons) {
			UIManager.obj.ShowLevels();
		}
	}

	void EnableGuns(){
		// currentweapon is 1-based, so weapon 2 shows model index 1; values below 1 fall back to
		// the first gun.
		_currentgunindex = GameManager.currentweapon - 1; 

			if (_currentgunindex < 0) {
				_currentgunindex = 0;
			}

		showing = "guns";
		gunstrip.SetActive (true);

        // The parent of the first model holds the gun models, so this shows the set before all but
        // the current one are hidden.
        UpgradeWeapon[0].transform.parent.gameObject.SetActive(true);

        gunicon.GetComponent<Image> ().sprite = gun_green;
		for (int i=0;i<UpgradeWeapon.Length;i++) {
			if(_currentgunindex==i){
				UpgradeWeapon[i].SetActive(true);
			}
			else{
				UpgradeWeapon[i].SetActive(false);
			}
		}

		iTween.ScaleFrom(UpgradeWeapon[_currentgunindex],iTween.Hash("x",0,"y",0,"z",0,"easeType",iTween.EaseType.easeOutElastic));
		UpdateText ();

		// Zeroing the rotation makes a newly shown gun face front instead of keeping the angle
		// Update had spun it to.
		UpgradeWeapon [_currentgunindex].transform.eulerAngles = Vector3.zero;

		nmainimage.sprite = nimages [_currentgunindex];

	}
	
	void DisableGuns(){

		showing = string.Empty;

		gunstrip.SetActive (false);

        UpgradeWeapon[0].transform.parent.gameObject.SetActive(false);

        gunicon.GetComponent<Image> ().sprite = gun_blue;
	}


	void UpdateText(){

		// Same 10-entry saved flag array as the buy handler; index 0 is forced open so the first
		// gun is never shown as locked.
		bool[] locks=PlayerPrefsX.GetBoolArray("LineOfControlWeapons",true,10);

		locks [0] = false; 
		
		Vector3 uiscale;
		uiscale = range.localScale;
		// Each stat becomes the x scale of its bar, so a range of 0.5 draws that bar at half the
		// width it has at scale 1.
		uiscale.x = GunDesc [_currentgunindex].range;
		range.localScale = uiscale;

		uiscale = accuracy.localScale;
		uiscale.x = GunDesc [_currentgunindex].accuracy;
		accuracy.localScale = uiscale;

		uiscale = stability.localScale;
		uiscale.x = GunDesc [_currentgunindex].stability;
		stability.localScale = uiscale;

		gundescription.text = GunDesc [_currentgunindex].description;
		gname.text = GunDesc [_currentgunindex].name;

		// A gun counts as owned when its flag is clear or it costs nothing; owned guns hide the
		// lock and price and offer SELECT, others show the price and BUY.
		if (!locks [_currentgunindex]||GunDesc [_currentgunindex].cost==0) {
			status.text="AVAILABLE";
			inbuyrsel.text="SELECT";
			lockbtn.SetActive(false);
			guncostdisp.SetActive(false);
		}
		else{
			lockbtn.SetActive(true);
			guncostdisp.SetActive(true);
			guncost.text = GunDesc [_currentgunindex].cost.ToString ();
			inbuyrsel.text="BUY";
			status.text="LOCKED";
		}

	}

	public static void UnlockAllGuns(){
		bool[] locks=PlayerPrefsX.GetBoolArray("LineOfControlWeapons",true,10);
		for (int i=0; i<locks.Length; i++) {
			locks[i]=false;
		}
		
		PlayerPrefsX.SetBoolArray ("LineOfControlWeapons", locks);
	}

	public void OnBuyrSelectClick(){
		// Reads the same flags as UpdateText so the branch below matches what the labels showed.
		bool[] locks=PlayerPrefsX.GetBoolArray("LineOfControlWeapons",true,10);
		
		locks [0] = false; 
		// A locked gun that costs coins is bought, given enough coins, and saved without being
		// selected; an owned or free gun is selected and the level starts.
		if (locks [_currentgunindex]&&GunDesc [_currentgunindex].cost!=0) {

			//buy..
			if(GameManager.Coins>=GunDesc [_currentgunindex].cost){
				locks[_currentgunindex]=false;
				// Coins are taken and the flag saved, then UpdateText switches the same button to
				// SELECT so a second click selects the gun.
				GameManager.Coins-=GunDesc[_currentgunindex].cost;
				PlayerPrefsX.SetBoolArray("LineOfControlWeapons",locks);
				
				UpdateText ();
				availablecoins.text=GameManager.Coins.ToString();
			}
			else{
				print("no sufficent cash");
				AdsManager.Instance.ShowToast("Not enough cash");
			}

		} else {
			// Stored 1-based to match EnableGuns, which subtracts 1 when the screen reopens.
			GameManager.currentweapon = _currentgunindex + 1;
			status.text="SELECTED";
			OnPlayClick ();

		}
	}

	public void OnUnlockGunsClick(){
		Purchaser.Instance.BuyProductID (1);
	}

	public void OnNextGunClick(){
		// Stops at index 4, so five gun models are browsed; the previous handler stops at index 0.
		if (_currentgunindex >= 4) {
			return;		}
		UpgradeWeapon [_currentgunindex].SetActive (false);
		_currentgunindex++;
		UpgradeWeapon [_currentgunindex].SetActive (true);

		nmainimage.sprite = nimages [_currentgunindex];
		iTween.ScaleFrom(UpgradeWeapon[_currentgunindex],iTween.Hash("x",0,"y",0,"z",0,"easeType",iTween.EaseType.easeOutElastic));
		UpdateText ();

		UpgradeWeapon [_currentgunindex].transform.eulerAngles = Vector3.zero;
	}

	public void OnPrevGunClick(){
		if (_currentgunindex <= 0) {
			return;		}
		UpgradeWeapon [_currentgunindex].SetActive (false);
		_currentgunindex--;

		nmainimage.sprite = nimages [_currentgunindex];
		UpgradeWeapon [_currentgunindex].SetActive (true);
		iTween.ScaleFrom(UpgradeWeapon[_currentgunindex],iTween.Hash("x",0,"y",0,"z",0,"easeType",iTween.EaseType.easeOutElastic));
		UpdateText ();

		UpgradeWeapon [_currentgunindex].transform.eulerAngles = Vector3.zero;
	}
	// launcher..
	public void EnableLaucher(){

		DisableGuns ();
		DisableHealth ();
		DisableJackets ();
		launcherstrip.SetActive (true);
		showing = "launcher";
		launchericon.GetComponent<Image> ().sprite = laun_green;
		UpdateMissileTexts ();
		// Consumables are never locked, so the lock button is hidden and the price always shown;
		// status shows the owned count instead.
		lockbtn.SetActive (false);
		guncostdisp.SetActive (true);

		UpgradeLauncher [_currentmissileindex].transform.eulerAngles = Vector3.zero;
	}

	public void DisableLauncher(){
		launcherstrip.SetActive (false);
		launchericon.GetComponent<Image> ().sprite = laun_blue;
	}

	public void OnNextMissileClick(){
		// Launchers, jackets and health each browse indexes 0 to 2.
		if (_currentmissileindex >= 2) {
			return;		}
		UpgradeLauncher [_currentmissileindex].SetActive (false);
		_currentmissileindex++;
		UpgradeLauncher [_currentmissileindex].SetActive (true);

		iTween.ScaleFrom(UpgradeLauncher[_currentmissileindex],iTween.Hash("x",0,"y",0,"z",0));
		UpdateMissileTexts ();

		UpgradeLauncher [_currentmissileindex].transform.eulerAngles = Vector3.zero;
	}
	
	public void OnPrevMissileClick(){
		if (_currentmissileindex <= 0) {
			return;		
		}
		UpgradeLauncher [_currentmissileindex].SetActive (false);
		_currentmissileindex--;
		UpgradeLauncher [_currentmissileindex].SetActive (true);

		iTween.ScaleFrom(UpgradeLauncher[_currentmissileindex],iTween.Hash("x",0,"y",0,"z",0));
		UpdateMissileTexts ();

		UpgradeLauncher [_currentmissileindex].transform.eulerAngles = Vector3.zero;
	}

	public void OnBuyMissileClick(){
		// With too few coins nothing happens here, while the gun buy shows a toast.
		if (GameManager.Coins >= LauncherDesc [_currentmissileindex].cost) {

			GameManager.Coins-=LauncherDesc [_currentmissileindex].cost;
			// Each purchase adds 3 to the stored count, so buying twice from 1 leaves 7, and the
			// status label is refreshed to show it.
			int val=GameManager.GetMissiles(_currentmissileindex);
			val+=3;
			GameManager.SetMissiles(_currentmissileindex,val);

			UpdateMissileTexts();
			availablecoins.text=GameManager.Coins.ToString();
		}
	}

	void UpdateMissileTexts(){
		gname.text = LauncherDesc[_currentmissileindex].name;
		guncost.text = LauncherDesc[_currentmissileindex].cost.ToString();
		// On this tab status holds the count owned, not a lock state.
		status.text = GameManager.GetMissiles (_currentmissileindex).ToString();
		inbuyrsel.text = "BUY";
		gundescription.text = LauncherDesc [_currentmissileindex].description;
	}

	public void EnableJackets(){
		jacketstrip.SetActive (true);
		
		DisableGuns ();
		DisableHealth ();
		DisableLauncher();
		showing = "jacket";
		jacketicon.GetComponent<Image> ().sprite = jack_green;
		guncostdisp.SetActive (true);
		lockbtn.SetActive (false);
		UpdateJacketTexts ();

		UpgradeJacket [_currentjacketindex].transform.eulerAngles = Vector3.zero;
	}

	public void DisableJackets(){
		jacketstrip.SetActive (false);
		jacketicon.GetComponent<Image> ().sprite = jack_blue;
	}

	public void OnNextJacketClick(){
		if (_currentjacketindex >= 2) {
			return;		}
		UpgradeJacket [_currentjacketindex].SetActive (false);
		_currentjacketindex++;
		UpgradeJacket [_currentjacketindex].SetActive (true);

		iTween.ScaleFrom(UpgradeJacket[_currentjacketindex],iTween.Hash("x",0,"y",0,"z",0));

		UpdateJacketTexts ();

		UpgradeJacket [_currentjacketindex].transform.eulerAngles = Vector3.zero;
	}
	
	public void OnPrevJacketClick(){
		if (_currentjacketindex <= 0) {
			return;		
		}
		UpgradeJacket [_currentjacketindex].SetActive (false);
		_currentjacketindex--;
		UpgradeJacket [_currentjacketindex].SetActive (true);

		iTween.ScaleFrom(UpgradeJacket[_currentjacketindex],iTween.Hash("x",0,"y",0,"z",0));
		UpdateJacketTexts ();
		UpgradeJacket [_currentjacketindex].transform.eulerAngles = Vector3.zero;
	}

	void UpdateJacketTexts(){
		gname.text = JacketDesc[_currentjacketindex].name;
		guncost.text = JacketDesc[_currentjacketindex].cost.ToString();
		status.text = GameManager.GetJackets (_currentjacketindex).ToString();
		inbuyrsel.text = "BUY";
		gundescription.text = JacketDesc [_currentjacketindex].description;
	}
	
	public void OnBuyJacketClick(){
		if (GameManager.Coins >= JacketDesc [_currentjacketindex].cost) {
			
			// Same rule as launchers: the cost is deducted and 3 added to the count for the
			// current jacket index.
			GameManager.Coins-=JacketDesc [_currentjacketindex].cost;
			int val=GameManager.GetJackets(_currentjacketindex);
			val+=3;
			GameManager.SetJackets(_currentjacketindex,val);

			UpdateJacketTexts();
			availablecoins.text=GameManager.Coins.ToString();
		}
	}
	// Health..

	public void EnableHealth(){
		healthstrip.SetActive (true);
		
		DisableGuns ();
		DisableLauncher ();
		DisableJackets();
		showing = "health";
		healthicon.GetComponent<Image> ().sprite = health_green;
		guncostdisp.SetActive (true);
		lockbtn.SetActive (false);

		UpdateHealthTexts ();

		UpgradeHealth [_currenthealthindex].transform.eulerAngles = Vector3.zero;
	}
	
	public void DisableHealth(){
		healthstrip.SetActive (false);
		healthicon.GetComponent<Image> ().sprite = health_blue;
	}
	
	public void OnNextHealthClick(){
		if (_currenthealthindex >= 2) {
			return;		}
		UpgradeHealth [_currenthealthindex].SetActive (false);
		_currenthealthindex++;
		UpgradeHealth [_currenthealthindex].SetActive (true);
		iTween.ScaleFrom(UpgradeHealth[_currenthealthindex],iTween.Hash("x",0,"y",0,"z",0));

		UpdateHealthTexts ();
		UpgradeHealth [_currenthealthindex].transform.eulerAngles = Vector3.zero;
	}
	
	public void OnPrevHealthClick(){
		if (_currenthealthindex <= 0) {
			return;		
		}
		UpgradeHealth [_currenthealthindex].SetActive (false);
		_currenthealthindex--;
		UpgradeHealth [_currenthealthindex].SetActive (true);
		iTween.ScaleFrom(UpgradeHealth[_currenthealthindex],iTween.Hash("x",0,"y",0,"z",0));
		UpdateHealthTexts ();
		UpgradeHealth [_currenthealthindex].transform.eulerAngles = Vector3.zero;
	}

	void UpdateHealthTexts(){
		gname.text = HealthDesc[_currenthealthindex].name;
		guncost.text = HealthDesc[_currenthealthindex].cost.ToString();
		status.text = GameManager.GetHealth(_currenthealthindex).ToString();
		gundescription.text = HealthDesc [_currenthealthindex].description;
		inbuyrsel.text = "BUY";
	}
	
	public void OnBuyHealthClick(){
		if (GameManager.Coins >= HealthDesc [_currenthealthindex].cost) {
			
			// Health packs follow the same buy-3 rule, keyed by the current health index.
			GameManager.Coins-=HealthDesc [_currenthealthindex].cost;
			int val=GameManager.GetHealth(_currenthealthindex);
			val+=3;
			GameManager.SetHealth(_currenthealthindex,val);

			UpdateHealthTexts();
			availablecoins.text=GameManager.Coins.ToString();
		}
	}

	public void OnPlayClick(){

		// Clearing the gun tab first empties showing, so Update stops rotating while the scene
		// loads.
		DisableGuns ();
		loading.SetActive (true);
		// Loads the scene named from the mission chosen on the select screen, for example "level4"
		// when mission 4 was clicked.
		Application.LoadLevel("level" + SelectLevel._openedlevel);

	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){

		}
		if(Input.GetMouseButtonUp(0)){

		}
		if(pressed){
		}
		if (showing == "guns") {
			// Turns the gun 0.25 degrees per frame about y, so about 15 degrees per second at 60
			// frames per second.
			UpgradeWeapon [_currentgunindex].transform.Rotate(new Vector3(0,-0.25f,0));
		}
	}

	bool pressed;
	Vector3 init,diff;

}
}
