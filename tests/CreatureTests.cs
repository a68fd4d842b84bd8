/*
 * Tests for creature behaviours. Each test builds a new scene with Open, makes inactive objects,
 * sets their private fields through Add and then activates them. It advances time with Run in 0.02
 * s steps, so Run(0.52f) is 26 steps. Finally it checks positions, activity flags, joints and the
 * number of sounds playing.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Stage;

public class CreatureTests
{
	[Fact]
	public void RandomEnableGivesItsPairTheOppositeAndSelecterPicksOneChild()
	{
		Open();
		// Percents of 0 and 100 leave nothing to chance. At 100 the item stays active and its pair
		// is switched off; at 0 the opposite happens.
		foreach (var percent in new[] { 0f, 100f })
		{
			var pair = Make("Pair").On();
			var item = Make("Item").Add<RandomEnable>("_pair", pair, "_enablePer", percent).On().gameObject;
			Assert.Equal((percent == 100f, percent == 0f), (item.activeSelf, pair.activeSelf));
		}
		foreach (var isEnabled in new[] { true, false })
		{
			var selecter = Make("Selecter");
			for (var i = 0; i < 4; i++)
			{
				Make("Child", selecter);
			}
			// The Transform count covers the selecter and its active children. A count of 2 means
			// one child remains when enabled, and a count of 4 means three of the four remain when
			// not.
			selecter.Add<RandomSelecter>("_isEnabled", isEnabled).On();
			Assert.Equal(isEnabled ? 2 : 4, selecter.GetComponentsInChildren<Transform>().Length);
		}
	}

	[Fact]
	public void OnlyTheEagleThatBringsTheCountToZeroIsReal()
	{
		// Elapsed times are traced from the 0.02 s step inside Open. The first eagle is checked at
		// 0.54 s, three exist at 1.54 s, then checks follow at 2.06, 2.56 and 3.06 s.
		Open();
		var prefab = Make("Eagle");
		prefab.Add<SpriteRenderer>("sprite", new Sprite { name = "main_eagle_1" });
		prefab.Add<Rigidbody2D>("isKinematic", true);
		prefab.Add<Probe>();
		// The hinge is tied to the first body of a wig built inside the prefab, so each copy
		// carries its own wig.
		prefab.Add<HingeJoint2D>("connectedBody", Bodies(MakeWig(prefab))[0]);
		prefab.Add<Eagle>();
		Host.Register("Prefab/GameObject/Eagle", prefab);
		Make("Spawn", null, 3f, 2f).Add<EagleSpwan>("_spwanSpan", 0.5f, "_lifeTime", 2f, "_yRange", 1f, "_trueCountMin", 2, "_trueCountMax", 3, "_grabLimitMin", 1f, "_grabLimitMax", 1f).On();
		Run(0.52f);
		// The spawner stands at y 2 with a _yRange of 1, so the single eagle is expected between y
		// 1 and 3, with 0.01 of slack.
		Assert.InRange(Assert.Single(Probe.All).transform.position.y, 0.99f, 3.01f);
		Run(1f);
		var eagles = Probe.All.ToArray();
		// Each eagle's wig is reached through the body on its hinge, because eagles[1] later lets
		// go of it.
		var wigs = eagles.Select(eagle => eagle.GetComponent<HingeJoint2D>().connectedBody.GetComponentInParent<Wig>()).ToArray();
		Assert.Equal(new[] { false, true, false }, wigs.Select(wig => wig.NeedToNotice));
		Run(0.52f);
		Assert.Null(eagles[1].GetComponent<HingeJoint2D>().connectedBody);
		Assert.NotNull(eagles[0].GetComponent<HingeJoint2D>().connectedBody);
		Run(0.5f);
		Assert.True(eagles[0] == null && wigs[0] == null);
		Run(0.5f);
		// The first eagle's lifetime of 2 s ends by 2.56 s, and its wig is removed with it. The
		// second eagle's wig survives because the wig was released before the eagle went.
		Assert.True(eagles[1] == null && wigs[1] != null);
		// Only the sprite name changes here; one step later a single flap sound is expected.
		eagles[2].GetComponent<SpriteRenderer>().sprite = new Sprite { name = "main_eagle_3" };
		Run(0.1f);
		Assert.Equal(1, Playing("SE_FlapWing"));
	}

	[Fact]
	public void RushEaglePushesDecoysUpThenDown()
	{
		Open();
		var rush = Trigger("RushEagle").Add<RushEagle>();
		var decoys = new[] { Make("Decoy"), Make("Decoy") }.Select(decoy => decoy.Add<Rigidbody2D>()).ToArray();
		foreach (var decoy in decoys)
		{
			Make("Beak", decoy.gameObject).Add<Collider2D>();
			decoy.On();
			// The contact is sent with the Beak child's collider, not the decoy's. The first
			// contact is expected to push up and left, and the second to push down.
			Touch(rush, Kid(decoy, 0));
		}
		Run(0.02f);
		Assert.True(decoys[0].velocity.x < 0f && decoys[0].velocity.y > 0f && decoys[1].velocity.y < 0f);
		Assert.All(decoys, decoy => Assert.True(decoy.gravityScale == 3f && decoy.GetComponentsInChildren<Collider2D>()[0].isTrigger));
	}

	[Fact]
	public void SpriteEnableChangerShowsOrHidesWhatEnters()
	{
		Open();
		var sprite = Make("Sprite").Add<SpriteRenderer>();
		sprite.gameObject.Add<Collider2D>();
		Touch(Trigger("Hide").Add<SpriteEnableChanger>("_isEnabled", false), sprite);
		Assert.False(sprite.enabled);
		Touch(Trigger("Show").Add<SpriteEnableChanger>("_isEnabled", true), sprite);
		Assert.True(sprite.enabled);
	}

	[Fact]
	public void RandomMoveGoesToPointsAroundItsStartAndWaits()
	{
		// The mover starts at (1, 1) and its borders are ±1, so every target lies in 0..2. A 0.5 s
		// move and 0.3 s wait end the second move at 1.3 s, which falls inside the 1.38 s run.
		Open();
		var ends = 0;
		var mover = Make("Mover", null, 1f, 1f);
		mover.Add<RandomMove>("_moveTime", 0.5f, "_waitTime", 0.3f, "_moveBorderMin", new Vector2(-1f, -1f), "_moveBorderMax", new Vector2(1f, 1f), "_onMoveEnd", new EventDelegate(() => ends++)).On();
		Run(0.52f);
		Assert.Equal(1, ends);
		var first = mover.transform.position;
		Run(0.26f);
		Assert.Equal(first, mover.transform.position);
		Run(0.6f);
		Assert.Equal(2, ends);
		Assert.NotEqual(first, mover.transform.position);
		Assert.InRange(mover.transform.position.x, 0f, 2f);
		Assert.InRange(mover.transform.position.y, 0f, 2f);
	}

	[Fact]
	public void FirstWigBecomesNoodlesAndComesBack()
	{
		// Both tips sit at x ±0.5 and are kinematic. Activating WigToUdon is expected to hide the
		// udon until a wig arrives.
		Open();
		var udon = Make("Udon").On();
		var tips = new[] { -0.5f, 0.5f }.Select(x => Make("Tip", udon, x).Add<Rigidbody2D>("isKinematic", true)).ToArray();
		var middle = Make("Middle", udon, 0f, 1f);
		middle.Add<UdonFragment>("_previousTip", tips[0].gameObject, "_nextTip", tips[1].gameObject);
		var toUdon = Trigger("ToUdon").Add<WigToUdon>("_udon", udon, "_releaseLimit", 1f);
		toUdon.On();
		Assert.False(udon.activeSelf);
		// This two-fragment wig sits at (0, 2), so the udon is expected to appear exactly there.
		var wig = MakeWig(null, 2, 0f, 2f);
		var other = MakeWig();
		wig.On();
		other.On();
		var bodies = Bodies(wig);
		bodies[0].velocity = new Vector2(1f, -2f);
		bodies[1].velocity = new Vector2(3f, -4f);
		Touch(toUdon, bodies[0]);
		// A second wig touches too, but only the first is turned into noodles, so `other` stays
		// active.
		Touch(toUdon, Bodies(other)[0]);
		Assert.True(udon.activeSelf && !wig.gameObject.activeSelf && other.gameObject.activeSelf);
		Assert.Equal(new Vector3(0f, 2f), udon.transform.position);
		// Each tip gets the mean of the fragment velocities: ((1 + 3) / 2, (-2 - 4) / 2) = (2,
		// -3).
		Assert.All(tips, tip => Assert.Equal(new Vector2(2f, -3f), tip.velocity));
		Assert.InRange(wig.transform.position.x, -1.5f, 1.5f);
		Run(0.1f);
		Assert.True(Vector3.Distance(middle.transform.position, (tips[0].transform.position + tips[1].transform.position) * 0.5f) < 0.1f);
		// A _releaseLimit of 1 s is passed after 1.02 s in total, and the hidden wig is then
		// expected to be active again.
		Run(0.92f);
		Assert.True(wig.gameObject.activeSelf);
	}
}
