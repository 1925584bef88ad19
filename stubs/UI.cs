// Stand-in for the Unity engine's UI: a Text's text and an Image's sprite, drawn by nothing.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>The scene's pointer events; the host passes them to the scripts by name.</summary>
	public class EventSystem : Component
	{
	}
}
