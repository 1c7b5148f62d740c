// Stand-in for the character kit behind the CoverShooter types. Its AI, movement, camera and gunfire are not
// rebuilt; what the game rests on is: a hit lowers Health, and a death reaches GameManager.
using System;
using UnityEngine;

namespace CoverShooter {
	public enum WeaponType { Pistol, Rifle }

	public class Gun : MonoBehaviour { }

	public class AIController : MonoBehaviour { }

	public class MobileController : MonoBehaviour { }

	public class ThirdPersonCamera : MonoBehaviour { }

	public class CharacterHealth : MonoBehaviour {
		public float Health = 100;
		public float MaxHealth = 100;

		/// <summary>Health drops by the damage, not below 0; the hit that brings it to 0 kills the character.</summary>
		public void OnHit(Hit hit) {
			if (Health <= 0) return;
			Health = Math.Max(0, Health - hit.Damage);
			if (Health == 0) GetComponent<CharacterMotor>().OnDead();
		}
	}

	public class CharacterMotor : MonoBehaviour {
		/// <summary>An enemy (with an AIController) counts towards the level's end; the hero's death fails it.</summary>
		public void OnDead() {
			GetComponent<CharacterHealth>().Health = 0;
			if (GetComponent<AIController>()) GameManager.instance.CheckTarget();
			else if (GetComponent<MobileController>()) GameManager.instance.HeroDead();
		}
	}
}
