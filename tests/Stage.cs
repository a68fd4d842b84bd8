using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a stage's objects as its scene would (inactive while fields are set) and plays the host's part.</summary>
static class Stage
{
	/// <summary>A new scene: main camera, SEManager (a 60 s blank clip a name), FallThroughCatcher, GameManager playing.</summary>
	public static GameManager Open(float timeLimit = 1000f)
	{
		Host.Clear();
		Probe.All.Clear();
		foreach (var name in typeof(AudioName).GetFields().Select(field => (string)field.GetValue(null)))
		{
			Host.Register(name, AudioClip.Create(name, 44100 * 60, 1, 44100, false));
		}
		var camera = Make("Main Camera");
		camera.tag = TagName.MAIN_CAMERA;
		camera.Add<Camera>().On();
		Make("SEManager").Add<SEManager>().On();
		Make("FallThrough").Add<FallThroughCatcher>().On();
		var manager = Make("GameManager").Add<GameManager>("_timeLimit", timeLimit).On();
		Host.Step(0.02f);
		return manager;
	}

	/// <summary>A root object is made inactive; a child is placed at (x, y) in its parent.</summary>
	public static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(parent != null);
		gameObject.transform.SetParent(parent?.transform);
		gameObject.transform.localPosition = new Vector3(x, y);
		return gameObject;
	}

	public static T Add<T>(this GameObject gameObject, params object[] fields) where T : Component
	{
		var component = gameObject.AddComponent<T>();
		for (var i = 0; i < fields.Length; i += 2)
		{
			Host.Set(component, (string)fields[i], fields[i + 1]);
		}
		return component;
	}

	public static GameObject On(this GameObject gameObject)
	{
		gameObject.SetActive(true);
		return gameObject;
	}

	public static T On<T>(this T component) where T : Component
	{
		component.gameObject.SetActive(true);
		return component;
	}

	public static GameObject Of(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;

	public static Transform Kid(Object obj, int index) => Of(obj).transform.GetChild(index);

	public static Rigidbody2D[] Bodies(Component owner) => owner.GetComponentsInChildren<Rigidbody2D>();

	/// <summary>A root object holding a trigger collider, made inactive.</summary>
	public static GameObject Trigger(string name)
	{
		var gameObject = Make(name);
		gameObject.Add<Collider2D>("isTrigger", true);
		return gameObject;
	}

	public static GameObject Line()
	{
		var line = Trigger("Line");
		line.tag = TagName.GAME_OVER_LINE;
		line.Add<GameOverLine>();
		return line.On();
	}

	/// <summary>Fragments along x, centred, each hinged to the one before.</summary>
	public static Wig MakeWig(GameObject parent = null, int count = 2, float x = 0f, float y = 0f)
	{
		var wig = Make("Wig", parent, x, y).Add<Wig>();
		Rigidbody2D previous = null;
		for (var i = 0; i < count; i++)
		{
			var fragment = Make("Fragment", wig.gameObject, 0.5f * i - 0.25f * (count - 1));
			fragment.Add<Collider2D>();
			fragment.Add<HingeJoint2D>("connectedBody", previous);
			previous = fragment.Add<Rigidbody2D>();
		}
		return wig;
	}

	public static Player MakePlayer(bool isMirror = false)
	{
		var player = Make("Player", null, 0f, -4f);
		player.tag = TagName.PLAYER;
		player.Add<Rigidbody2D>("isKinematic", true);
		player.Add<SurfaceEffector2D>();
		player.Add<Collider2D>();
		return player.Add<Player>("_isMirror", isMirror);
	}

	public static ScreenShaker MakeShaker(bool needToPlaySE, GameObject back = null)
	{
		var shakeCamera = Make("ShakeCamera");
		shakeCamera.Add<Camera>("depth", -100f);
		return Make("Shaker").Add<ScreenShaker>("_shakeCamera", shakeCamera, "_back", back ?? Make("Back").On(), "_needToPlaySE", needToPlaySE);
	}

	public static void Run(float seconds)
	{
		for (var i = 0; i < System.Math.Round(seconds / 0.02f); i++)
		{
			Host.Step(0.02f);
		}
	}

	/// <summary>A contact, sent only to what the engine sends it to: an object holding a collider or a body.</summary>
	public static void Touch(Object target, Object other)
	{
		Assert.True(Of(target).GetComponent<Collider2D>() || Of(target).GetComponent<Rigidbody2D>());
		Of(target).SendMessage("OnTriggerEnter2D", Of(other).GetComponent<Collider2D>());
	}

	/// <summary>A press, or a drag, at a screen point, as NGUI sends them.</summary>
	public static void Pointer(float x, float y, bool press = false)
	{
		Host.SetPointer(new Vector3(x, y));
		UICamera.fallThrough.SendMessage(press ? "OnPress" : "OnDrag", press ? (object)true : Vector2.zero);
	}

	public static AudioSource[] Sources(string name) => SingletonMonoBehaviour<SEManager>.Instance.GetComponents<AudioSource>().Where(source => source.isPlaying && source.clip.name == name).ToArray();

	public static int Playing(string name) => Sources(name).Length;
}

/// <summary>Put on a prefab or template: records each copy that wakes.</summary>
class Probe : MonoBehaviour
{
	public static readonly List<GameObject> All = new List<GameObject>();

	void Awake() => All.Add(gameObject);
}
