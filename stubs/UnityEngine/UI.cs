// Engine stand-in: the UI widgets that the scripts set. Nothing is drawn. Not the engine itself;
// see README.md.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public Color color = Color.white;
		public Sprite sprite;
		public Sprite overrideSprite;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
}
