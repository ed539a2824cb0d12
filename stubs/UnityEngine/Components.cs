// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): components that only hold data;
// nothing is drawn, heard or collided.
namespace UnityEngine
{
	public class Collider : Component { }

	public class Material : Object { public Color color = Color.white; }

	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		double startTime = Engine.clock;

		public void Play() { startTime = Engine.clock; }

		/// <summary>True until its duration has passed since it started playing.</summary>
		public bool IsAlive(bool withChildren) { return Engine.clock - startTime < duration; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize = 14;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1f;
	}

	public class Button : Behaviour { }

	public class InputField : Behaviour { public string text = ""; }

	public class Slider : Behaviour
	{
		public float value;
		public float maxValue = 1f;
	}
}

namespace UnityEngine.Purchasing
{
}
