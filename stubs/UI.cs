// Stand-in for Unity's UI controls (UnityEngine.UI): each holds the value it shows; nothing is drawn.
// A click is the host calling the method that the button names.
namespace UnityEngine.UI
{
	/// <summary>Keeps value within minValue and maxValue, 0 and 1 unless the scene sets them.</summary>
	public class Slider : MonoBehaviour
	{
		public float minValue = 0, maxValue = 1;
		float current;
		public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}
}
