// Stand-in for the Unity engine's UI components: they hold what they would show; the host prints it.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public Color color = new Color(1, 1, 1);
	}

	public class Image : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Button : Component {
		public bool interactable = true;
	}
}
