// Stand-in for Unity's UI package (UnityEngine.UI): the members the game's scripts set, nothing drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour { }
}
