// The host's part for one stage, and no more: it builds the scene in code as a stage's scene would (objects inactive
// while their serialized fields are set, then activated), steps the frame loop at 1/60 s, sends a press and drags as
// NGUI's input would, and sends the game-over line the contact of the first wig fragment to fall below it, as the
// engine sends it to the line's object.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	const float LINE_Y = -6f;

	/// <summary>
	/// Root objects start inactive, so their scripts do not wake while Host.Set fills their
	/// serialized fields; they wake in the activation loop below. A child stays active, because
	/// SetActive(true) on a new, already active object does nothing, so it wakes along with its
	/// root.
	/// </summary>
	static GameObject Make(string name, float x = 0f, float y = 0f, Transform parent = null)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(parent != null);
		gameObject.transform.SetParent(parent);
		gameObject.transform.localPosition = new Vector3(x, y);
		return gameObject;
	}

	static void Main()
	{
		// Each clip is 44100 samples at 44100 Hz, so one second long: a non-looping source playing
		// it stops after 60 frames of this loop.
		foreach (var name in new[] { AudioName.SE_DRYER_LOOP, AudioName.SE_LAUNCH })
		{
			Host.Register(name, AudioClip.Create(name, 44100, 1, 44100, false));
		}
		var camera = Make("Main Camera");
		camera.tag = TagName.MAIN_CAMERA;
		camera.AddComponent<Camera>();
		var gameManager = Make("GameManager").AddComponent<GameManager>();
		// At 1/60 s a frame, the 20 s limit runs out near frame 1200 and ends the stage as a
		// clear, unless a miss comes first.
		Host.Set(gameManager, "_timeLimit", 20f);
		var seManager = Make("SEManager").AddComponent<SEManager>();
		var fallThrough = Make("FallThroughCatcher").AddComponent<FallThroughCatcher>();

		var player = Make("Player", 0f, -4f);
		player.tag = TagName.PLAYER;
		player.AddComponent<Rigidbody2D>().isKinematic = true;
		player.AddComponent<SurfaceEffector2D>();
		player.AddComponent<Collider2D>();
		player.AddComponent<Player>();

		var dryer = Make("Dryer", 2f, 3f).AddComponent<Dryer>();

		var line = Make("GameOverLine", 0f, LINE_Y);
		line.tag = TagName.GAME_OVER_LINE;
		line.AddComponent<GameOverLine>();
		line.AddComponent<Collider2D>().isTrigger = true;

		var wig = Make("Wig", 0f, 1f).AddComponent<Wig>();
		// Three fragments sit at local x -0.3, 0 and 0.3 under the wig; as children they stay
		// active and wake when the wig is activated.
		for (var i = 0; i < 3; i++)
		{
			var fragment = Make("Fragment", 0.3f * i - 0.3f, 0f, wig.transform);
			fragment.AddComponent<Collider2D>();
			fragment.AddComponent<Rigidbody2D>();
		}
		var cannon = Make("Cannon", 0f, 1f);
		var cannonTween = cannon.AddComponent<TweenPosition>();
		cannonTween.from = new Vector3(0f, 1f);
		cannonTween.to = new Vector3(0f, 0.8f);
		cannonTween.duration = 0.2f;
		var smoke = Make("Smoke", 0f, 0.5f, cannon.transform);
		// Make left this child active, so it is turned off here; when the cannon is activated,
		// Wake skips the inactive smoke.
		smoke.SetActive(false);
		var cannonScript = cannon.AddComponent<Cannon>();
		Host.Set(cannonScript, "_delayMin", 1f);
		Host.Set(cannonScript, "_delayMax", 1.5f);
		Host.Set(cannonScript, "_flotaingTimeMin", 0.5f);
		Host.Set(cannonScript, "_flotaingTimeMax", 1f);
		Host.Set(cannonScript, "_wig", wig);
		Host.Set(cannonScript, "_smokeEffect", smoke);

		// Activating each root wakes its scripts and its active children, so Awake runs in this
		// order; Start and Update only come with the first Host.Step.
		foreach (var component in new Component[] { camera.transform, gameManager, seManager, fallThrough, player.transform, dryer, line.transform, wig, cannonScript })
		{
			component.gameObject.SetActive(true);
		}
		bool? result = null;
		gameManager.OnGameEnd += isClear => result = isClear;

		var touched = false;
		for (var frame = 1; result == null; frame++)
		{
			Host.Step(1f / 60f);
			// Frame 30 (0.5 s) sends a press. Frames 31 to 120 each send a drag of one unit to the
			// right, with the pointer at x = frame - 30 (so 1 to 90) and y = -1.
			if (frame == 30)
			{
				Host.SetPointer(new Vector3(0f, 0f));
				UICamera.fallThrough.SendMessage("OnPress", true);
			}
			else if (frame > 30 && frame <= 120)
			{
				Host.SetPointer(new Vector3(frame - 30f, -1f));
				UICamera.fallThrough.SendMessage("OnDrag", new Vector2(1f, 0f));
			}
			// This is the first collider of the wig or of its active fragments that lies below the
			// line. It is null once the wig is destroyed or inactive. touched keeps the message to
			// a single send.
			var fallen = wig && wig.gameObject.activeSelf ? wig.GetComponentsInChildren<Collider2D>().FirstOrDefault(collider => collider.transform.position.y < LINE_Y) : null;
			if (!touched && fallen != null)
			{
				touched = true;
				line.SendMessage("OnTriggerEnter2D", fallen);
			}
			// Once every simulated second, the loop logs the catcher, the first fragment and the
			// sound effects that are playing.
			if (frame % 60 == 0)
			{
				var sounds = seManager.GetComponents<AudioSource>().Where(source => source.isPlaying).Select(source => source.clip.name);
				Console.WriteLine("{0,3} s  catcher {1}  wig {2}  sounds: {3}", frame / 60, player.transform.position, wig.GetComponentsInChildren<Rigidbody2D>()[0].transform.position, string.Join(", ", sounds));
			}
		}
		Console.WriteLine("Stage result: {0}", result.Value ? "clear" : "miss");
	}
}
