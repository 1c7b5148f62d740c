using UnityEngine;
using System;

namespace CoverShooter {
	/// <summary>
	/// Representes a single Hit that was taken by a character.
	/// </summary>
	public struct Hit {
	
		/// <summary>
		/// The position, relative to the character's root, on which the Hit hit the character.
		/// </summary>
		public Vector3 Position;

		/// <summary>
		/// The normal of the surface that the Hit hit.
		/// </summary>
		public Vector3 Normal;

		/// <summary>
		/// The damage of the Hit. Supplied to CharacterHealth.Health when resolved, to update it.
		/// </summary>
		public float Damage;

		/// <summary>
		/// The attacking game object that caused the Hit.
		/// </summary>
		public GameObject Attacker;

		/// <summary>
		/// Being a struct, a Hit is copied on assignment and when passed, so changing a copy leaves
		/// the caller's Hit as it was.
		/// </summary>
		public Hit(Vector3 position, Vector3 normal, float damage, GameObject attacker) {
			Position = position;
			Normal = normal;
			Damage = damage;
			Attacker = attacker;
		}

	}

	/// <summary>
	/// Represents an Impulse of recoil that currently affects a character.
	/// </summary>
	public struct RecoilImpulse {

		/// <summary>
		/// The direction, relative to the character's root, that the Impulse should take the character's view towards.
		/// </summary>
		public Vector3 Direction;

		/// <summary>
		/// The progress of the Impulse, between 0 and 1.
		/// </summary>
		public float Progress;

		/// <summary>
		/// Every impulse starts at progress 0. As a struct, updated progress must be stored back
		/// into the collection holding it.
		/// </summary>
		public RecoilImpulse(Vector3 direction){
			Direction = direction;
			Progress = 0.0f;
		}

	}

	/// <summary>
	/// Defines a weapon of a character.
	/// </summary>
	[System.Serializable]
	public struct WeaponDescription {

		/// <summary>
		/// Link to the weapon object containg a Gun component.
		/// </summary>
		[Tooltip("Link to the weapon object containg a Gun component.")]
		public GameObject Item;

		/// <summary>
		/// Link to the holstered weapon object which is made visible when the weapon is not used. 
		/// </summary>
		[Tooltip("Link to the holstered weapon object which is made visible when the weapon is not used.")]
		public GameObject Holster;

		/// <summary>
		/// Defines character animations used with this weapon.
		/// </summary>
		[Tooltip("Defines character animations used with this weapon.")]
		public WeaponType Type;

		/// <summary>
		/// Retrieves the Gun component of this weapon.
		/// </summary>
		public Gun Gun {
			// Looked up with GetComponent on every read, and null when Item is unset or has no
			// Gun; callers reading it often can keep the result.
			get {
				// If item is not set, return nothing.
				if (Item == null) return null;
				// Else retrieve.
				return Item.GetComponent<Gun>();
			}
		}

	}

}
