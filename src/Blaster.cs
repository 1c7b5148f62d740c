/*
 * When HERO first enters the trigger, shows the first child and self-destroys five seconds later.
 */
using UnityEngine;

public class Blaster : MonoBehaviour {

	bool istrigger=false;

	
	void OnTriggerEnter(Collider col){
		if(istrigger)return;
		if(col.name=="HERO"){
			transform.GetChild(0).gameObject.SetActive(true);
			istrigger=true;
			Destroy(gameObject,5);
		}
	}

}
