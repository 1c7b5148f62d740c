using UnityEngine;
using CoverShooter;

/// <summary>
/// Health pickup that spins its box each frame and heals the hero by 50 on touch.
/// </summary>
public class AssignHealth : MonoBehaviour {
	[HideInInspector]
	public bool istrigger=false;
	CharacterHealth ch;
	public GameObject box;
	public GameObject eff;
	GameObject ring;


	// Use this for initialization
	void Start () {
		// Expects the ring as the second child.
		ring = transform.GetChild (1).gameObject;

	}
	
	// Update is called once per frame
	void Update () {
		box.transform.localEulerAngles+=new Vector3(0,1,0);
	}


	void OnTriggerEnter(Collider col){

		// The latch makes the pickup apply once; Map reads it to hide this pack's dot.
		if(istrigger)return;
	
		if(col.name=="HERO"){	

			istrigger=true;
			ch=col.GetComponent<CharacterHealth>();

			// At full health the latch is reopened, so the pack stays for later.
			if(ch.Health==ch.MaxHealth){
				istrigger=false;return;}
			if(GetComponent<RPlayer>()){
				GetComponent<RPlayer>().PlayMusic();
			}


				ch.Health+=50;
			box.SetActive(false);


			// The heal is capped at MaxHealth; effect, ring hiding and destroying after 6 s follow
			// every heal.
			if(ch.Health>ch.MaxHealth){
				ch.Health=ch.MaxHealth;
			}
				if(eff!=null){
					GameObject temp=Instantiate(eff,transform.position,Quaternion.identity);
					Destroy(gameObject,6);
					Destroy(temp,4);
					if(ring)ring.SetActive(false);
				}

		
		}
	
	
	
	}





}
