using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests
{
	static GameObject RegisterIce()
	{
		var ice = Stage.Make("Ice");
		ice.Add<Collider2D>("isTrigger", true);
		ice.Add<Rigidbody2D>("isKinematic", true);
		ice.Add<Probe>();
		var blocks = Stage.Make("Blocks", ice);
		Stage.Make("Block", blocks, -0.3f).Add<SpriteRenderer>().gameObject.Add<Collider2D>("enabled", false);
		Stage.Make("Block", blocks, 0.3f).Add<SpriteRenderer>().gameObject.Add<Collider2D>("enabled", false);
		ice.Add<Ice>("_iceBlocks", blocks, "_wig", Stage.MakeWig(ice));
		Host.Register("Prefab/GameObject/Ice", ice);
		return ice;
	}

	[Fact]
	public void Job10_IcesComeUntilTheCountEndsAndTheLastShattersOnThePlayer()
	{
		Stage.Open();
		RegisterIce();
		Stage.Make("IceSpawner", null, 0f, 5f).Add<IceSpawner>("_spawnDelayMin", 0.2f, "_spawnDelayMax", 0.4f, "_xRange", 1f, "_spawnNumMin", 3, "_spawnNumMax", 4).gameObject.On();
		Stage.Run(3f);
		Assert.Equal(3, Probe.All.Count);
		Assert.All(Probe.All, ice => Assert.InRange(ice.transform.position.x, -1f, 1f));
		Assert.Equal(new[] { 0, 0, 1 }, Probe.All.Select(ice => ice.GetComponentsInChildren<Wig>().Length));
		var last = Probe.All[2];
		var wig = last.GetComponentsInChildren<Wig>()[0];
		Assert.All(wig.GetComponentsInChildren<Collider2D>(), collider => Assert.False(collider.enabled));

		var blocks = last.GetComponentsInChildren<SpriteRenderer>();
		Stage.Touch(last, Stage.MakePlayer());
		Stage.Run(0.02f);
		Assert.Equal(1, Stage.Playing(AudioName.SE_BROKEN_MIRROR));
		Assert.All(blocks, block => Assert.True(block.transform.parent == null && block.GetComponent<Rigidbody2D>().velocity.y > 0f && block.GetComponent<Collider2D>().enabled));
		Assert.Null(wig.transform.parent);
		Assert.True(Stage.Bodies(wig)[0].velocity.y > 0f);
		Assert.False(last.GetComponent<Collider2D>().enabled);
		Assert.True(last.GetComponent<Rigidbody2D>() == null);
		Stage.Run(0.5f);
		Assert.All(wig.GetComponentsInChildren<Collider2D>(), collider => Assert.True(collider.enabled));
		Stage.Run(3f);
		Assert.Equal(3, Probe.All.Count);
		Assert.All(blocks, block => Assert.True(block == null));

		var line = Stage.Make("Line");
		line.tag = TagName.GAME_OVER_LINE;
		line.Add<Collider2D>();
		var another = Object.Instantiate(Resources.Load<GameObject>("Prefab/GameObject/Ice"));
		var anotherWig = another.GetComponentsInChildren<Wig>()[0];
		Stage.Touch(another, line);
		Stage.Run(0.02f);
		Assert.True(another == null && anotherWig == null);
	}

	[Fact]
	public void Job11_OilFreezesThePlayerThenFlowsAndFreesItWithAFasterBelt()
	{
		Stage.Open();
		var player = Stage.MakePlayer();
		player.gameObject.On();
		var oil = Stage.Make("Oil", null, 0f, 2f);
		var rotation = oil.Add<TweenRotation>("to", new Vector3(0f, 0f, -90f), "duration", 0.5f);
		var cap = Stage.Make("Cap", oil, 0f, 0.5f);
		cap.Add<Rigidbody2D>();
		var effect = Stage.Make("OilEffect", oil);
		effect.SetActive(false);
		var gel = Stage.Make("Gel", oil).Add<SpriteRenderer>().gameObject.Add<TweenAlpha>("from", 0f, "to", 1f);
		oil.Add<Oil>("_oilEffect", effect, "_cap", cap, "_gelTween", gel, "_tweenRotation", rotation, "_player", player.gameObject).gameObject.On();
		Stage.Run(0.02f);
		Stage.Pointer(0f, 0f, true);
		Stage.Pointer(100f, 0f);
		Assert.Equal(0f, player.transform.position.x);
		Assert.True(cap.GetComponent<Rigidbody2D>().isKinematic);
		Stage.Run(0.5f);
		Assert.False(cap.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Null(cap.transform.parent);
		Assert.True(effect.activeSelf && gel.enabled);
		Assert.Equal(1, Stage.Playing(AudioName.SE_CAP));
		Stage.Run(2.9f);
		Stage.Pointer(100f, 0f);
		Assert.Equal(0f, player.transform.position.x);
		Stage.Run(0.3f);
		Assert.Equal(20, Stage.Playing(AudioName.SE_OIL));
		Stage.Pointer(100f, 0f);
		Assert.Equal(1f, player.transform.position.x);
		Assert.Equal(-200f, player.GetComponent<SurfaceEffector2D>().speed);
		Stage.Run(1f);
		Assert.Equal(10f, oil.transform.localPosition.x, 3);
	}

	[Fact]
	public void Job12_WigExplodesIntoScatteredFragmentsWithEffectAtTheirMean()
	{
		Stage.Open();
		var wig = Stage.MakeWig(null, 3, 1f, 2f);
		var effect = Stage.Make("Effect");
		wig.gameObject.Add<ExplodeWig>("_effect", effect);
		var bodies = Stage.Bodies(wig);
		foreach (var body in bodies)
		{
			body.isKinematic = true;
		}
		wig.gameObject.On();
		Stage.Run(0.68f);
		Assert.False(effect.activeSelf);
		Stage.Run(0.04f);
		Assert.True(effect.activeSelf);
		Assert.Equal(new Vector3(1f, 2f), effect.transform.position);
		Assert.Equal(1, Stage.Playing(AudioName.SE_EXPLO_M));
		Assert.All(bodies, body => Assert.True(body.GetComponent<HingeJoint2D>() == null && body.velocity.magnitude > 0f && System.Math.Abs(body.velocity.x) <= 20f));
		Stage.Run(1.9f);
		Assert.All(bodies, body => Assert.False(body == null));
		Stage.Run(0.1f);
		Assert.All(bodies, body => Assert.True(body == null));
	}

	[Fact]
	public void Job13_HairTonicOpensShakesDropsTheWigThenShowsTheBottleCollider()
	{
		Stage.Open();
		var tonic = Stage.Make("HairTonic", null, 0f, 3f);
		var move = tonic.Add<TweenPosition>("from", new Vector3(0f, 3f), "duration", 0.5f);
		var cap = Stage.Make("Cap", tonic, 0f, 1f);
		cap.Add<Rigidbody2D>("isKinematic", true);
		var wig = Stage.MakeWig(tonic);
		var bottle = Stage.Make("BottleCollider", tonic);
		var shake = Stage.Make("Bottle", tonic).Add<TweenPosition>("to", new Vector3(0.2f, 0f), "duration", 0.2f, "delay", 0.2f);
		var hairTonic = tonic.Add<HairTonic>("_cap", cap, "_wig", wig.gameObject, "_bottleColider", bottle, "_shakeTween", shake, "_shakeNumMin", 3, "_shakeNumMax", 4);
		move.onFinished.Add(new EventDelegate(hairTonic.OnFinishedMove));
		shake.onFinished.Add(new EventDelegate(hairTonic.OnFinishedShake));
		tonic.On();
		Assert.False(wig.gameObject.activeSelf || bottle.activeSelf || shake.enabled);
		Stage.Run(0.52f);
		Assert.Null(cap.transform.parent);
		Assert.False(cap.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(1, Stage.Playing(AudioName.SE_CAP));
		Assert.True(shake.enabled);
		Stage.Run(0.5f);
		Assert.False(wig.gameObject.activeSelf);
		Stage.Run(0.2f);
		Assert.True(wig.gameObject.activeSelf);
		Assert.True(Stage.Bodies(wig)[0].velocity.y < -5f);
		Assert.False(bottle.activeSelf);
		Stage.Run(0.2f);
		Assert.True(bottle.activeSelf);
		Assert.False(shake.enabled);
	}

	[Fact]
	public void Job14_ScreenShakerJittersBehindItsCameraUntilStopped()
	{
		Stage.Open();
		var back = Stage.Make("Back").On();
		var shaker = Stage.MakeShaker(false, back);
		shaker.gameObject.On();
		var xs = Enumerable.Range(0, 5).Select(i => { Stage.Run(0.02f); return back.transform.localPosition.x; }).ToArray();
		Assert.Equal(-100f, Camera.main.depth);
		Assert.All(xs, x => Assert.InRange(x, -1f, 1f));
		Assert.True(xs.Distinct().Count() > 1);
		shaker.Stop();
		Stage.Run(0.02f);
		Assert.Equal(0f, Camera.main.depth);
		Assert.Equal(Vector3.zero, back.transform.localPosition);
		Assert.True(back.GetComponent<TweenPosition>() == null);
	}

	[Fact]
	public void Job16_FlameFollowsAndBurnsLinksTowardTheHead()
	{
		Stage.Open();
		var wig = Stage.MakeWig(null, 4);
		wig.gameObject.On();
		var links = Stage.Bodies(wig).Select(body => body.gameObject).ToArray();
		foreach (var link in links)
		{
			link.GetComponent<Rigidbody2D>().isKinematic = true;
			link.GetComponent<HingeJoint2D>().limits = new JointAngleLimits2D { min = -30f, max = 30f };
		}
		var flame = Stage.Make("Flame", null, 0f, 3f);
		flame.Add<Flame>("_target", links[3], "_burnSpan", 0.5f, "_burnNum", 2).gameObject.On();
		Stage.Run(0.3f);
		Assert.True(Vector3.Distance(flame.transform.position, links[3].transform.position) < 0.05f);
		Assert.Equal(1, Stage.Playing(AudioName.SE_FIRE));
		Assert.True(Assert.Single(Stage.Sources(AudioName.SE_FIRE_LOOP)).loop);
		Stage.Run(0.22f);
		Assert.True(links[3] == null);
		Assert.Equal((0f, 0f), (links[2].GetComponent<HingeJoint2D>().limits.min, links[2].GetComponent<HingeJoint2D>().limits.max));
		Assert.Equal(30f, links[1].GetComponent<HingeJoint2D>().limits.max);
		Stage.Run(0.5f);
		Assert.True(links[2] == null);
		Assert.Equal(0f, links[1].GetComponent<HingeJoint2D>().limits.max);
		Stage.Run(1f);
		Assert.False(links[1] == null);
		Assert.True(Vector3.Distance(flame.transform.position, links[1].transform.position) < 0.01f);
	}
}
