/*
 * Stand-in for Unity's UI widgets (not Unity's code): an image with its fill, a text and a toggle.
 */
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		float fill = 1;
		/// <summary>Clamped to 0..1, as Unity does.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
