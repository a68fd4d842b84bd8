// A plain stand-in for the Unity engine: rendering, sound, assets, time and input as far as the scripts call them.
// Nothing is drawn and no device plays: a source only keeps what it is playing, and a one-shot ends after its clip's length.
using System.Linq;

namespace UnityEngine
{
	public sealed class Sprite : Object
	{
	}

	public sealed class SpriteRenderer : Behaviour
	{
		public Color color = Color.white;

		public Sprite sprite;
	}

	public sealed class Animator : Behaviour
	{
	}

	public sealed class ParticleSystem : Component
	{
		public bool loop = true;
	}

	public sealed class Camera : Behaviour
	{
		private const float PIXELS_PER_UNIT = 100f;

		public float depth;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Host._objects.Where(item => item.activeInHierarchy && item.tag == "MainCamera").Select(item => item.GetComponent<Camera>()).FirstOrDefault(item => item != null && item.enabled); }
		}

		/// <summary>A plain linear mapping: PIXELS_PER_UNIT screen points to a unit, from the camera's position.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + position / PIXELS_PER_UNIT;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = lengthSamples / (float)frequency };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;

		public float volume = 1f;

		public float pitch = 1f;

		public bool loop;

		private float _time;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			_time = 0f;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		internal override void Step(float deltaTime)
		{
			_time += deltaTime;
			if (isPlaying && !loop && _time >= clip.length)
			{
				isPlaying = false;
			}
		}
	}

	public static class Resources
	{
		/// <summary>What the host registered under that path, or null.</summary>
		public static T Load<T>(string path) where T : Object
		{
			Object asset;
			return Host._assets.TryGetValue(path, out asset) ? asset as T : null;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition
		{
			get { return Host._pointer; }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Named by RandomMove's usings only; no scene is loaded here.</summary>
	public static class SceneManager
	{
	}
}
