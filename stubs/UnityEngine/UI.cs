// Stand-in for UnityEngine.UI (Text, Image, InputField, Button, Toggle): plain components holding
// what the scripts set and read; there is no renderer to draw them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Material material;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class InputField : Behaviour
	{
		string value = string.Empty;
		public Text textComponent;

		// As in Unity, setting the text shows it in the text component too.
		public string text {
			get { return value; }
			set {
				this.value = value ?? string.Empty;
				if (textComponent != null)
					textComponent.text = this.value;
			}
		}
	}
}
