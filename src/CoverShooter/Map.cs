/*
 * Minimap. Start clones a dot from dotref for each character (the hero green, enemies red) and for
 * each AssignHealth pack (yellow). It maps world (x, z) to UI (x, y) scaled by 5. Every tenth
 * frame Update hides dots of dead characters and taken packs and places the rest relative to the
 * hero.
 */
using UnityEngine;
using UnityEngine.UI;
namespace CoverShooter{
	public class Map:MonoBehaviour{
		public GameObject[] allchars_p;
		public GameObject[] healthpacks;
		public GameObject dotref;
		GameObject[] chardots;
		AssignHealth[] hlt;
		GameObject hero;
		/// <summary>
		/// Reset to 0 at each refresh, so Update refreshes once every ten frames.
		/// </summary>
		int framecount;

		Vector3 herodiff;
		/// <summary>
		/// Hero's scaled position minus herodiff, recomputed at each refresh and subtracted from
		/// every dot.
		/// </summary>
		Vector3 udist=Vector3.zero;

		// Use this for initialization
		void Start () {
			AIController[] a=FindObjectsOfType<AIController>();
			hero=FindObjectOfType<MobileController>().gameObject;
			// Slot 0 is the hero and enemies follow; chardots matches allchars_p slot for slot.
			allchars_p=new GameObject[a.Length+1];
			hlt = FindObjectsOfType<AssignHealth>();
			healthpacks=new GameObject[hlt.Length];
			chardots=new GameObject[allchars_p.Length];
			for(int b=0;b<a.Length+1;b++){
				if(b==0)
					allchars_p[b]=hero;
				else
					allchars_p[b]=a[b-1].gameObject;
			}

			for(int c=0;c<allchars_p.Length;c++){
				chardots[c]=Instantiate(dotref);
				chardots[c].transform.parent=dotref.transform.parent;

				if(c==0)
					chardots[c].GetComponent<Image>().color=Color.green;
				else
					chardots[c].GetComponent<Image>().color=Color.red;
				// World x stays x and world z becomes UI y, so (3, 1, 8) lands at (15, 40, 0).
				Vector3 temp=allchars_p[c].transform.position;
				temp.y=temp.z;
				temp.z=0;
				chardots[c].transform.position=temp*5;

			}

			herodiff=chardots[0].transform.position;
			for(int d=0;d<hlt.Length;d++){
				healthpacks[d]=Instantiate(dotref);
				healthpacks[d].transform.parent=dotref.transform.parent;
				healthpacks[d].GetComponent<Image>().color=Color.yellow;
				Vector3 temp=hlt[d].transform.position;
				temp.y=temp.z;
				temp.z=0;
				healthpacks[d].transform.position=temp*5;
				healthpacks[d].gameObject.SetActive(true);
			}
			// Hidden after cloning, so only the clones show.
			dotref.SetActive(false);
		}
		
		// Update is called once per frame
		void Update () {
			if(framecount%10==0){
				framecount=0;


				for(int a=0;a<chardots.Length;a++){
					// Destroyed characters are skipped, so their dots stay where they were last
					// placed.
					if(allchars_p[a]){
						if(allchars_p[a].GetComponent<CharacterHealth>().Health<=0)
							chardots[a].SetActive(false);
						else
							chardots[a].SetActive(true);
						Vector3 pos=allchars_p[a].transform.position;	
						pos.y=pos.z;
						pos.z=0;
						if(a==0){
							udist=pos*5-herodiff;
						}
						// herodiff cancels out, leaving five times the offset from the hero: an
						// enemy at x 10, z 4 with the hero at x 6, z 2 goes to (20, 10).
						chardots[a].transform.localPosition=pos*5-herodiff-udist;
					}
				}


				for(int b=0;b<healthpacks.Length;b++){
					// A pack dot is hidden once its istrigger is set, and this loop never shows it
					// again.
					if(!hlt[b].istrigger){
						Vector3 pos=hlt[b].transform.position;
						pos.y=pos.z;
						pos.z=0;
						healthpacks[b].transform.localPosition=pos*5-herodiff-udist;
					}else{
						healthpacks[b].SetActive(false);
					}
				}
			}
			framecount++;

		}


	}

}
