// Stand-in for the Unity engine: the uGUI components that a scene holds.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class InputField : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}
}
