using UnityEngine;

namespace CoverShooter{
	/// <summary>
	/// What level select's popup tells of a mission.
	/// </summary>
	[System.Serializable]
	public class MissionDetails {
		public int levelno;
		public int rewardamt;
		public string locationname;
		public string mission_head;
		public string mission_description;
		public Sprite character_img;
		public Sprite location_img;
	}
}
