/*
 * Keeps saved progress in PlayerPrefs and runs one level's win and lose flow. Coins defaults to
 * 1000; missile, jacket and health counts are three-slot int arrays through PlayerPrefsX. The
 * scene instance resets the static per-level counters in Awake and gathers every AIController as a
 * target in Start. CheckTarget runs check two seconds later, which prunes the list and opens the
 * complete screen once it is empty; HeroDead opens the fail screen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace CoverShooter
{
	public class GameManager:MonoBehaviour
	{


		/// <summary>
		/// On a fresh install the first read stores 1000, so the key exists from then on.
		/// </summary>
		public static int Coins {
			get { 
				if (!PlayerPrefs.HasKey ("LineOfControlCoins"))
					PlayerPrefs.SetInt ("LineOfControlCoins", 1000);
				return PlayerPrefs.GetInt ("LineOfControlCoins", 1000);
			}
			set { PlayerPrefs.SetInt ("LineOfControlCoins", value); }
		}
		/// <summary>
		/// The stored array defaults to three zeros, so the index must be 0 to 2 unless a longer
		/// array was saved.
		/// </summary>
		public static int GetMissiles(int index){
			int[] r = PlayerPrefsX.GetIntArray("LineOfControlMissileCunt",0,3);
			return r[index];
		}
		/// <summary>
		/// Read-modify-write: only the given slot changes, then the whole array is saved back.
		/// </summary>
		public static void SetMissiles(int index,int count){
			int[] r = PlayerPrefsX.GetIntArray("LineOfControlMissileCunt",0,3);
			r [index] = count;
			PlayerPrefsX.SetIntArray ("LineOfControlMissileCunt", r);
		}

		
		public static int GetJackets(int index){
			int[] r = PlayerPrefsX.GetIntArray("LineOfControlJacketCunt",0,3);
			return r[index];
		}

		public static void SetJackets(int index,int count){
			int[] r = PlayerPrefsX.GetIntArray("LineOfControlJacketCunt",0,3);
			r [index] = count;
			PlayerPrefsX.SetIntArray ("LineOfControlJacketCunt", r);
		}
		
		public static int GetHealth(int index){
			int[] r = PlayerPrefsX.GetIntArray("LineOfControlHealthCunt",0,3);
			return r[index];
		}
		//set the count of health items in playerprefs
		public static void SetHealth(int index,int count){
			int[] r = PlayerPrefsX.GetIntArray("LineOfControlHealthCunt",0,3);
			r [index] = count;
			PlayerPrefsX.SetIntArray ("LineOfControlHealthCunt", r);
		}
		public static int currentweapon = 1;









		public List<GameObject> leveltargets;

		public static GameManager instance;

		public Text enemiesleft;

		public static int enemieskilled;

		public static int headshots;

		public static float healthbonus=0;

		public static int leveltotalcash=0;

		private CharacterHealth playerhealth;

		private ThirdPersonCamera tpc;

		public static bool Paused = false;


		public static int totalcash=0;

		/// <summary>
		/// Statics outlive scene loads, so the per-level counters are zeroed here; totalcash and
		/// currentweapon are left as they are.
		/// </summary>
		void Awake ()
		{
			instance = this;
			enemieskilled=0;
			headshots=0;
			healthbonus=0;
			leveltotalcash=0;
		}

		void Start(){
			AIController[] all=FindObjectsOfType<AIController>();
			leveltargets=new List<GameObject>(all.Length);
			for(int a=0;a<all.Length;a++){
				leveltargets.Add(all[a].gameObject);
			}
			enemiesleft.text="ENEMIES LEFT-"+leveltargets.Count.ToString();

			//show ad at start of level
			if (AdsManager.Instance) {
				AdsManager.Instance.SetStatus(ReachedPage.InGame);
			}
		}
		/// <summary>
		/// Each call schedules its own check two seconds later.
		/// </summary>
		public void CheckTarget(){
			Invoke("check",2);
		}

		/// <summary>
		/// Removes at most one dead enemy per call, and the destroyed ones it passes, then shows the
		/// complete screen once the list is empty.
		/// </summary>
		void check(){
			// Example: [null, deadA, deadB]. The null at 0 is removed and a steps back, deadA is
			// then removed at index 0 and the loop stops, leaving [deadB] for a later call.
			for(int a=0;a<leveltargets.Count;a++){
				if(leveltargets[a]!=null&&leveltargets[a].GetComponent<CharacterHealth>()&&leveltargets[a].GetComponent<CharacterHealth>().Health<=0){
					leveltargets.RemoveAt(a);
					break;
				}else if(leveltargets.Count>0 && leveltargets[a]==null)
					leveltargets.RemoveAt(a--);
			}
			if (leveltargets.Count == 0) {
				UIManager.obj.ShowComplete();
			}
			enemiesleft.text="ENEMIES LEFT-"+leveltargets.Count.ToString();
		}
		public void HeroDead(){
			UIManager.obj.ShowFail();
		}

	}
}
