/*
 * Drives timed stage gimmicks forward in simulated time and checks their effects. Each test opens
 * a fresh stage through the statically imported Stage helpers and builds objects and components.
 * It then advances the clock with Run in steps set just before and just after each expected
 * deadline. Finally it asserts on enabled flags, velocities, destruction and counts of playing
 * sounds. Calling GameEnd on the manager returned by Open shows which behaviour stops when play
 * ends and which carries on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Stage;

public class TimerTests
{
	[Fact]
	public void DelayEnableTurnsTargetsOnAfterTheDelayCountedInPlay()
	{
		var manager = Open();
		var collider = Make("Target").Add<Collider2D>();
		var objects = new[] { Make("A").On(), Make("B").On() };
		Make("Early").Add<DelayEnable>("_delay", 0.5f, "_targetList", new List<Behaviour> { collider }, "_targetObjectList", new List<GameObject> { objects[0] }).On();
		Make("Late").Add<DelayEnable>("_delay", 1f, "_targetObjectList", new List<GameObject> { objects[1] }).On();
		// Steps of 0.46 s and then 0.06 s bracket the 0.5 s delay: nothing is on at 0.46 s, and at
		// 0.52 s the early targets are on while the 1 s object is still off.
		Run(0.46f);
		Assert.False(collider.enabled || objects[0].activeSelf || objects[1].activeSelf);
		Run(0.06f);
		Assert.True(collider.enabled && objects[0].activeSelf);
		// Play ends before the 1 s delay is reached, so the late object stays off even after
		// another full second.
		manager.GameEnd(true);
		Run(1f);
		Assert.False(objects[1].activeSelf);
	}

	[Fact]
	public void ScissorsCutWigsUntilTheCountEndsThenBreak()
	{
		Open();
		var scissors = Trigger("Scissors");
		var blades = new[] { Make("Left"), Make("Right") };
		foreach (var blade in blades)
		{
			blade.Add<TweenRotation>();
			blade.Add<Rigidbody2D>("isKinematic", true);
			blade.On();
		}
		var spawn = Make("WigSpawn").On();
		scissors.Add<Scissors>("_leftScissor", blades[0], "_rightScissor", blades[1], "_wigSpawn", spawn, "_cuttingNumMin", 3, "_cuttingNumMax", 4).On();
		var wigs = new[] { MakeWig(), MakeWig(), MakeWig() };
		foreach (var wig in wigs)
		{
			wig.On();
			// Every wig is touched at its second child, and the scissors allow a cut count of 3 to
			// 4.
			Touch(scissors, Kid(wig, 1));
		}
		// After one short step the first wig lies in two separated halves pushed apart, while the
		// third wig is still uncut and the scissors have broken. The spawn is destroyed, the
		// scissors' collider is off, and the blades fly apart no longer kinematic or tweening. Two
		// SE_Cut sounds and one SE_Cut2 sound are playing.
		Run(0.02f);
		var halves = Bodies(wigs[0]);
		Assert.False(wigs[0].NeedToNotice || halves[1].GetComponent<HingeJoint2D>().enabled || halves.Any(half => half.GetComponent<Collider2D>().enabled));
		Assert.True(halves[0].velocity.x < 0f && halves[1].velocity.x > 0f);
		Assert.True(wigs[2].NeedToNotice && spawn == null && !scissors.GetComponent<Collider2D>().enabled);
		Assert.True(blades[0].GetComponent<Rigidbody2D>().velocity.x < 0f && blades[1].GetComponent<Rigidbody2D>().velocity.x > 0f);
		Assert.All(blades, blade => Assert.False(blade.GetComponent<Rigidbody2D>().isKinematic || blade.GetComponent<TweenRotation>().enabled));
		Assert.Equal((2, 1), (Playing("SE_Cut"), Playing("SE_Cut2")));
	}

	[Fact]
	public void WigFlowAreaStopsTheWigsThatEnteredWhenItsLifeEnds()
	{
		Open();
		var area = Trigger("Area").Add<WigFlowArea>("_lifeSpan", 1f).On();
		var wigs = new[] { MakeWig(), MakeWig(), MakeWig() };
		// Every body starts kinematic at velocity (1, 1), so a zero velocity later shows that the
		// area stopped it.
		foreach (var body in wigs.SelectMany(wig => Bodies(wig.gameObject.On().transform)))
		{
			body.isKinematic = true;
			body.velocity = new Vector2(1f, 1f);
		}
		// Two fragments of the first wig and one of the second enter the area, while the third wig
		// never touches it and keeps its velocity.
		Touch(area, Kid(wigs[0], 0));
		Touch(area, Kid(wigs[0], 1));
		Touch(area, Kid(wigs[1], 0));
		// Steps of 0.98 s and 0.04 s bracket the 1 s life span. When the area is destroyed, every
		// body of both entered wigs stops, including fragments that never touched it.
		Run(0.98f);
		Assert.False(area == null);
		Run(0.04f);
		Assert.True(area == null);
		Assert.All(wigs.Take(2).SelectMany(Bodies), body => Assert.Equal(Vector2.zero, body.velocity));
		Assert.All(Bodies(wigs[2]), body => Assert.Equal(new Vector2(1f, 1f), body.velocity));
	}

	[Fact]
	public void VariousSpawnerLaunchesCopiesOfItsHiddenChildren()
	{
		var manager = Open();
		var spawner = Make("Spawner", null, 0f, 3f);
		foreach (var name in new[] { "Hat", "Comb" })
		{
			Make(name, spawner).Add<Rigidbody2D>().gameObject.Add<Probe>();
		}
		spawner.Add<VariousSpawner>("_delay", 0.5f, "_spawnSpan", 0.3f).On();
		// GetComponentsInChildren skips inactive children by default, so the Hat and Comb
		// templates are hidden once the spawner starts.
		Assert.Single(spawner.GetComponentsInChildren<Transform>());
		// With a 0.5 s delay and a 0.3 s span, the first copy appears between 0.76 s and 0.86 s.
		// Later copies are checked at 1.20 s and 1.54 s, one more each time.
		Run(0.76f);
		Assert.Empty(Probe.All);
		Run(0.1f);
		var first = Assert.Single(Probe.All);
		Assert.True(first.activeSelf && first.transform.parent == null && first.GetComponent<Rigidbody2D>().velocity.magnitude > 0f);
		Assert.Contains(first.name, new[] { "Hat", "Comb" });
		Assert.Equal(1, Playing("SE_Fall"));
		Run(0.34f);
		Assert.Equal((2, 1), (Probe.All.Count, Playing("SE_Fall")));
		Run(0.34f);
		Assert.Equal((3, 2), (Probe.All.Count, Playing("SE_Fall")));
		// After GameEnd, copies keep appearing (five by 2.24 s) while the fall sound count stays
		// at 2. By 0.7 s later the first copy has been destroyed.
		manager.GameEnd(true);
		Run(0.7f);
		Assert.Equal((5, 2), (Probe.All.Count, Playing("SE_Fall")));
		Run(0.7f);
		Assert.True(first == null);
	}

	[Fact]
	public void ClockTurnsItsHandsThenFreesOneWig()
	{
		Open();
		var clock = Make("Clock");
		var hands = new[] { Make("Hour", clock), Make("Minute", clock) };
		var wigs = hands.Select(hand => MakeWig(hand)).ToArray();
		clock.Add<Clock>("_hourHand", hands[0], "_minuteHand", hands[1], "_rotationSpeed", 60f, "_rotationTimeMin", 1f, "_rotationTimeMax", 1f).On();
		Assert.All(wigs, wig => Assert.True(!wig.NeedToNotice && Bodies(wig).All(body => body.isKinematic && !body.GetComponent<Collider2D>().enabled)));
		// At 60 degrees per second, 0.5 s turns the minute hand 30 degrees and the hour hand a
		// sixtieth of that, 0.5 degrees.
		Run(0.5f);
		Assert.Equal(0.5f, hands[0].transform.rotation.eulerAngles.z, 2);
		Assert.Equal(30f, hands[1].transform.rotation.eulerAngles.z, 2);
		// Past the fixed 1 s rotation time, exactly one hung wig is freed with dynamic bodies and
		// enabled colliders, and the minute hand stops turning.
		Run(0.52f);
		var freed = Assert.Single(wigs, wig => wig.NeedToNotice);
		Assert.All(Bodies(freed), body => Assert.True(!body.isKinematic && body.GetComponent<Collider2D>().enabled));
		var angle = hands[1].transform.rotation.eulerAngles.z;
		Run(0.5f);
		Assert.Equal(angle, hands[1].transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void DelayDestroyRemovesTheObjectAfterItsLife()
	{
		Open();
		var item = Make("Item").Add<DelayDestroy>("_lifeTimeMin", 0.5f, "_lifeTimeMax", 1f).On();
		// 0.48 s is before the shortest life of 0.5 s and 1.04 s is after the longest of 1 s, so
		// the checks hold whatever life is drawn.
		Run(0.48f);
		Assert.False(item == null);
		Run(0.56f);
		Assert.True(item == null);
	}

	[Fact]
	public void CrackerPopsTwoSecondsAfterStartTowardItsSide()
	{
		Open();
		var pieces = new[] { true, false }.Select(isRight =>
		{
			var cracker = Make("Cracker");
			Make("Paper", cracker).SetActive(false);
			var piece = Make("Piece", cracker).Add<Rigidbody2D>();
			var tween = cracker.Add<TweenPosition>("enabled", false, "to", new Vector3(0f, 1f));
			cracker.Add<Cracker>("_paperEffect", Kid(cracker, 0).gameObject, "_isRight", isRight, "_tweenPostion", tween).On();
			return piece;
		}).ToArray();
		Assert.All(pieces, piece => Assert.True(piece.isKinematic));
		// Steps of 1.96 s and 0.06 s bracket the two-second fuse. A right-side cracker sends its
		// piece left with positive spin, and a left-side one sends it right with negative spin.
		Run(1.96f);
		Assert.False(pieces[0].transform.parent.GetChild(0).gameObject.activeSelf);
		Run(0.06f);
		Assert.True(pieces[0].velocity.x < 0f && pieces[0].angularVelocity > 0f && pieces[1].velocity.x > 0f && pieces[1].angularVelocity < 0f);
		Assert.All(pieces, piece => Assert.True(!piece.isKinematic && piece.transform.parent.GetChild(0).gameObject.activeSelf && piece.transform.parent.GetComponent<TweenPosition>().enabled));
		Assert.Equal(2, Playing("SE_Cracker"));
	}

	[Fact]
	public void WigCatcherPinsOnlyTheTailAndReReleasesAfterItsTime()
	{
		Open();
		var catchers = new[] { true, false }.Select(reRelease => Make("Catcher", null, 5f, 5f).Add<WigCatcher>("_isReRelase", reRelease, "_cathcingTime", 1f)).ToArray();
		var wigs = new[] { MakeWig(null, 3), MakeWig(null, 3) };
		for (var i = 0; i < 2; i++)
		{
			catchers[i].gameObject.Add<Rigidbody2D>("isKinematic", true).On();
			wigs[i].gameObject.On();
			// Touching a body fragment only marks the wig as needing notice, and pinning follows
			// the tail fragment's touch.
			Touch(catchers[i], Kid(wigs[i], 0));
			Assert.True(wigs[i].NeedToNotice);
			Touch(catchers[i], wigs[i].TailFragment);
		}
		var joint = wigs[0].TailFragment.GetComponent<DistanceJoint2D>();
		// The tail is held at distance zero with auto-configure off, moved onto the catcher, and
		// the wig has a single distance joint.
		Assert.True(joint.connectedBody == catchers[0].GetComponent<Rigidbody2D>() && joint.distance == 0f && !joint.autoConfigureDistance);
		Assert.Equal(wigs[0].TailFragment.transform.position, catchers[0].transform.position);
		Assert.False(wigs[0].NeedToNotice);
		Assert.Single(wigs[0].GetComponentsInChildren<DistanceJoint2D>());
		// After the 1 s catching time, only the re-releasing catcher removes its joint and sets
		// the wig back to needing notice.
		Run(1.02f);
		Assert.True(wigs[0].NeedToNotice && wigs[0].TailFragment.GetComponent<DistanceJoint2D>() == null);
		Assert.False(wigs[1].NeedToNotice || wigs[1].TailFragment.GetComponent<DistanceJoint2D>() == null);
	}
}
