namespace CoverShooter{
	/// <summary>
	/// A gun in the shop; range, accuracy and stability run from 0 to 1, each the x scale of its stat bar.
	/// </summary>
	[System.Serializable]
	public class Guns {
		public string name;
		public string description;
		public int cost;
		public float range;
		public float accuracy;
		public float stability;
	}

	/// <summary>
	/// Launcher ammo, jackets and health are sold in packs of three.
	/// </summary>
	[System.Serializable]
	public class Launchers {
		public string name;
		public int cost;
		public string description;
	}

	[System.Serializable]
	public class Jackets {
		public string name;
		public int cost;
		public string description;
	}

	[System.Serializable]
	public class HealthBars {
		public string name;
		public int cost;
		public string description;
	}
}
