/*
 * Tests for hazards that hit the player or a wig: ice, oil, exploding wigs, hair tonic, the screen
 * shaker and flames. Prefabs are registered with Host under a resource path and copied by spawners
 * or by Instantiate. The Probe component lists each copy that wakes. Times count from the 0.02 s
 * step in Open.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Stage;

public class HazardTests
{
	/// <summary>
	/// The ice template is a root object, so Make leaves it inactive. Its two blocks keep their
	/// colliders disabled until the ice shatters, and its wig is built inside it.
	/// </summary>
	static GameObject RegisterIce()
	{
		var ice = Trigger("Ice");
		ice.Add<Rigidbody2D>("isKinematic", true);
		ice.Add<Probe>();
		var blocks = Make("Blocks", ice);
		Make("Block", blocks, -0.3f).Add<SpriteRenderer>().gameObject.Add<Collider2D>("enabled", false);
		Make("Block", blocks, 0.3f).Add<SpriteRenderer>().gameObject.Add<Collider2D>("enabled", false);
		ice.Add<Ice>("_iceBlocks", blocks, "_wig", MakeWig(ice));
		Host.Register("Prefab/GameObject/Ice", ice);
		return ice;
	}

	[Fact]
	public void IcesComeUntilTheCountEndsAndTheLastShattersOnThePlayer()
	{
		Open();
		RegisterIce();
		// Delays of 0.2 to 0.4 s would allow more spawns in 3 s. The test still expects exactly
		// three, and the count stays at three 3.5 s later.
		Make("IceSpawner", null, 0f, 5f).Add<IceSpawner>("_spawnDelayMin", 0.2f, "_spawnDelayMax", 0.4f, "_xRange", 1f, "_spawnNumMin", 3, "_spawnNumMax", 4).On();
		Run(3f);
		Assert.Equal(3, Probe.All.Count);
		Assert.All(Probe.All, ice => Assert.InRange(ice.transform.position.x, -1f, 1f));
		// Only the third ice carries a wig, and that wig's colliders stay disabled while it is
		// held.
		Assert.Equal(new[] { 0, 0, 1 }, Probe.All.Select(ice => ice.GetComponentsInChildren<Wig>().Length));
		var last = Probe.All[2];
		var wig = last.GetComponentsInChildren<Wig>()[0];
		Assert.All(wig.GetComponentsInChildren<Collider2D>(), collider => Assert.False(collider.enabled));

		var blocks = last.GetComponentsInChildren<SpriteRenderer>();
		// One step after the player's contact, each block is expected unparented, thrown up and
		// solid. The wig is expected free and moving up.
		Touch(last, MakePlayer());
		Run(0.02f);
		Assert.Equal(1, Playing("SE_BrokenMirror"));
		Assert.All(blocks, block => Assert.True(block.transform.parent == null && block.GetComponent<Rigidbody2D>().velocity.y > 0f && block.GetComponent<Collider2D>().enabled));
		Assert.Null(wig.transform.parent);
		Assert.True(Bodies(wig)[0].velocity.y > 0f);
		Run(0.5f);
		// The wig's colliders come back only 0.5 s after it is freed.
		Assert.All(wig.GetComponentsInChildren<Collider2D>(), collider => Assert.True(collider.enabled));
		Run(3f);
		Assert.Equal(3, Probe.All.Count);
		Assert.All(blocks, block => Assert.True(block == null));

		var line = Line();
		var another = Object.Instantiate(Resources.Load<GameObject>("Prefab/GameObject/Ice"));
		var anotherWig = another.GetComponentsInChildren<Wig>()[0];
		// A copy made directly with Instantiate is destroyed together with its wig when it touches
		// the game-over line.
		Touch(another, line);
		Run(0.02f);
		Assert.True(another == null && anotherWig == null);
	}

	[Fact]
	public void OilFreezesThePlayerThenFlowsAndFreesItWithAFasterBelt()
	{
		Open();
		var player = MakePlayer().On();
		var oil = Make("Oil", null, 0f, 2f);
		var rotation = oil.Add<TweenRotation>("to", new Vector3(0f, 0f, -90f), "duration", 0.5f);
		var cap = Make("Cap", oil, 0f, 0.5f);
		cap.Add<Rigidbody2D>();
		var effect = Make("OilEffect", oil);
		effect.SetActive(false);
		var gel = Make("Gel", oil).Add<SpriteRenderer>().gameObject.Add<TweenAlpha>("from", 0f, "to", 1f);
		oil.Add<Oil>("_oilEffect", effect, "_cap", cap, "_gelTween", gel, "_tweenRotation", rotation, "_player", player.gameObject).On();
		// A step is run before the press so the player has had an update first.
		Run(0.02f);
		Pointer(0f, 0f, true);
		// A 100 px drag would normally move the player 1 unit, but the oil keeps x at 0.
		Pointer(100f, 0f);
		Assert.Equal(0f, player.transform.position.x);
		Assert.True(cap.GetComponent<Rigidbody2D>().isKinematic);
		Run(0.5f);
		// At 0.54 s the 0.5 s rotation tween has finished. The cap is now loose and dynamic, and
		// the effect and gel are on.
		Assert.True(!cap.GetComponent<Rigidbody2D>().isKinematic && cap.transform.parent == null && effect.activeSelf && gel.enabled);
		Assert.Equal(1, Playing("SE_Cap"));
		Run(2.9f);
		Pointer(100f, 0f);
		// At 3.44 s the player is still frozen.
		Assert.Equal(0f, player.transform.position.x);
		Run(0.3f);
		Assert.Equal(20, Playing("SE_Oil"));
		Pointer(100f, 0f);
		// At 3.74 s, twenty oil sounds are playing and the same drag moves the player 1 unit. The
		// belt speed is -200, against the -150 seen in PlayTests.
		Assert.Equal(1f, player.transform.position.x);
		Assert.Equal(-200f, player.GetComponent<SurfaceEffector2D>().speed);
		Run(1f);
		// One second later the oil has flowed to a local x of 10.
		Assert.Equal(10f, oil.transform.localPosition.x, 3);
	}

	[Fact]
	public void WigExplodesIntoScatteredFragmentsWithEffectAtTheirMean()
	{
		Open();
		// The three fragments sit at local x -0.5, 0 and 0.5 around (1, 2), so their mean, and the
		// effect's position, is (1, 2).
		var wig = MakeWig(null, 3, 1f, 2f);
		var effect = Make("Effect");
		wig.gameObject.Add<ExplodeWig>("_effect", effect);
		var bodies = Bodies(wig);
		foreach (var body in bodies)
		{
			body.isKinematic = true;
		}
		wig.On();
		// Run(0.68f) is 34 steps, which brings the total to 0.70 s. The explosion is expected
		// between 0.70 and 0.74 s.
		Run(0.68f);
		Assert.False(effect.activeSelf);
		Run(0.04f);
		Assert.True(effect.activeSelf);
		Assert.Equal(new Vector3(1f, 2f), effect.transform.position);
		Assert.Equal(1, Playing("SE_ExploM"));
		// Each fragment loses its hinge and gets a nonzero velocity, with |x| no more than 20.
		Assert.All(bodies, body => Assert.True(body.GetComponent<HingeJoint2D>() == null && body.velocity.magnitude > 0f && System.Math.Abs(body.velocity.x) <= 20f));
		Run(1.9f);
		// The fragments still exist at 2.64 s and are destroyed by 2.74 s.
		Assert.All(bodies, body => Assert.False(body == null));
		Run(0.1f);
		Assert.All(bodies, body => Assert.True(body == null));
	}

	[Fact]
	public void HairTonicOpensShakesDropsTheWigThenShowsTheBottleCollider()
	{
		Open();
		var tonic = Make("HairTonic", null, 0f, 3f);
		var move = tonic.Add<TweenPosition>("from", new Vector3(0f, 3f), "duration", 0.5f);
		var cap = Make("Cap", tonic, 0f, 1f);
		cap.Add<Rigidbody2D>("isKinematic", true);
		var wig = MakeWig(tonic);
		var bottle = Make("BottleCollider", tonic);
		var shake = Make("Bottle", tonic).Add<TweenPosition>("to", new Vector3(0.2f, 0f), "duration", 0.2f, "delay", 0.2f);
		var hairTonic = tonic.Add<HairTonic>("_cap", cap, "_wig", wig.gameObject, "_bottleColider", bottle, "_shakeTween", shake, "_shakeNumMin", 3, "_shakeNumMax", 4);
		// These handlers are wired by hand, so HairTonic learns that the move or a shake has ended
		// only through these callbacks.
		move.onFinished.Add(new EventDelegate(hairTonic.OnFinishedMove));
		shake.onFinished.Add(new EventDelegate(hairTonic.OnFinishedShake));
		tonic.On();
		Assert.False(wig.gameObject.activeSelf || bottle.activeSelf || shake.enabled);
		Run(0.52f);
		// Once the 0.5 s drop has finished, the cap has come off and the shake tween has started.
		Assert.True(cap.transform.parent == null && !cap.GetComponent<Rigidbody2D>().isKinematic && shake.enabled);
		Assert.Equal(1, Playing("SE_Cap"));
		Run(0.5f);
		Assert.False(wig.gameObject.activeSelf);
		Run(0.2f);
		// The wig is still hidden at 1.04 s. At 1.24 s it has been released and falls faster than
		// 5 units/s, before the bottle collider shows.
		Assert.True(wig.gameObject.activeSelf && Bodies(wig)[0].velocity.y < -5f && !bottle.activeSelf);
		Run(0.2f);
		Assert.True(bottle.activeSelf && !shake.enabled);
	}

	[Fact]
	public void ScreenShakerJittersBehindItsCameraUntilTheStageEndStopsIt()
	{
		// A time limit of 0.15 s ends the stage shortly after the five samples, which finish at
		// 0.12 s. The run to 0.16 s therefore passes the end.
		Open(0.15f);
		var back = Make("Back").On();
		MakeShaker(true, back).On();
		var xs = Enumerable.Range(0, 5).Select(i => { Run(0.02f); return back.transform.localPosition.x; }).ToArray();
		Assert.Equal(-100f, Camera.main.depth);
		// The back jitters within ±1 and is not constant, while the main camera reports depth
		// -100.
		Assert.All(xs, x => Assert.InRange(x, -1f, 1f));
		Assert.True(xs.Distinct().Count() > 1);
		Run(0.04f);
		Assert.Equal(0f, Camera.main.depth);
		// When the stage ends, the back is reset to the origin, its position tween is removed and
		// the depth is 0 again.
		Assert.Equal(Vector3.zero, back.transform.localPosition);
		Assert.True(back.GetComponent<TweenPosition>() == null);
	}

	[Fact]
	public void FlameFollowsAndBurnsLinksTowardTheHead()
	{
		Open();
		var wig = MakeWig(null, 4).On();
		var links = Bodies(wig).Select(body => body.gameObject).ToArray();
		foreach (var link in links)
		{
			link.GetComponent<Rigidbody2D>().isKinematic = true;
			// Every link is kinematic with ±30° hinge limits, so a limit set to 0 shows which link
			// the flame has stiffened.
			link.GetComponent<HingeJoint2D>().limits = new JointAngleLimits2D { min = -30f, max = 30f };
		}
		var flame = Make("Flame", null, 0f, 3f);
		// The flame targets the last link, at x 0.75. It burns one link each 0.5 s and stops after
		// two.
		flame.Add<Flame>("_target", links[3], "_burnSpan", 0.5f, "_burnNum", 2).On();
		Run(0.3f);
		Assert.True(Vector3.Distance(flame.transform.position, links[3].transform.position) < 0.05f);
		Assert.Equal(1, Playing("SE_Fire"));
		Run(0.22f);
		Assert.True(links[3] == null);
		// After the last link burns at about 0.54 s, the link before it is locked at 0°, and the
		// one before that keeps its 30° limit.
		Assert.Equal((0f, 0f), (links[2].GetComponent<HingeJoint2D>().limits.min, links[2].GetComponent<HingeJoint2D>().limits.max));
		Assert.Equal(30f, links[1].GetComponent<HingeJoint2D>().limits.max);
		Run(0.5f);
		Assert.True(links[2] == null);
		Assert.Equal(0f, links[1].GetComponent<HingeJoint2D>().limits.max);
		Run(1f);
		Assert.False(links[1] == null);
		// After two burns, link 1 survives and the flame settles on it.
		Assert.True(Vector3.Distance(flame.transform.position, links[1].transform.position) < 0.01f);
	}
}
