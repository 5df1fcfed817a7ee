// Stand-in for the Unity engine's UI API (UnityEngine.UI), not the engine: labels, images, input
// fields and buttons (a button's onClick is what the scene wires to it).
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class InputField : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public System.Action onClick;
	}
}

// Named only by `using` in the game's scripts.
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.SocialPlatforms.GameCenter { }
