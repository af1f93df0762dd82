// Part of the engine stand-in for Unity (see README): the UI module's elements, kept and not drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;

		public Sprite sprite;

		/// <summary>Always kept within 0..1.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp (value, 0f, 1f); } }
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
