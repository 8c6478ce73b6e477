// Stand-in for the Unity engine's UI (not Unity's code): the widgets' values that the scripts set
// and read; drawing them is the engine's. Also the namespaces the scripts name and do not use.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		float fill = 1;
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);

		public float fillAmount
		{
			get => fill;
			set => fill = Mathf.Clamp(value, 0, 1);
		}
	}

	/// <summary>The value is kept within minValue..maxValue.</summary>
	public class Slider : Component
	{
		float current;
		public float minValue;
		public float maxValue = 1;

		public float value
		{
			get => current;
			set => current = Mathf.Clamp(value, minValue, maxValue);
		}
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems { }

namespace UnityEngine.SceneManagement { }
