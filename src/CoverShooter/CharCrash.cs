/*
 * Kills characters entering this object's trigger, either an object named "HERO" or any object
 * with an AIController, by calling OnDead on its CharacterMotor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace CoverShooter {
	public class CharCrash : MonoBehaviour {

		// Use this for initialization
		void Start () {
			
		}

		void OnTriggerEnter(Collider col) {
			print("triggered with obj:"+ col.name);
			// The name match is exact and case-sensitive.
			if (col.name == "HERO") {
				col.gameObject.GetComponent<CharacterMotor>().OnDead();
			}
			if (col.GetComponent<AIController>()) {
				col.GetComponent<CharacterMotor>().OnDead();
			}
		}
	}
}
