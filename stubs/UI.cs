// Stand-in for Unity's UI package (UnityEngine.UI): the widgets' values that the scripts read and set.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public float value;
		public float maxValue = 1;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
