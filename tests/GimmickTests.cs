/*
 * Tests for stage gimmicks that take, hold and release wigs. Each test builds the gimmick's
 * children and links through private fields. It then runs the host clock in 0.02 s steps and
 * checks the motion, kinematic flags, tweens and sounds at set times. Times are counted from the
 * 0.02 s step inside Open.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Stage;

public class GimmickTests
{
	[Fact]
	public void DummyDescendsWalksInsideBoundsAndFreesWigOnce()
	{
		Open();
		var parent = Make("Stage");
		var dummy = Make("Dummy", parent, 0f, 5f);
		var wig = MakeWig(dummy);
		var flash = Make("Flash", dummy).Add<SpriteRenderer>();
		var tween = flash.gameObject.Add<TweenAlpha>("enabled", false, "from", 1f, "to", 0f);
		// The dummy starts at y 5 with a delay of 0.5 to 1 s. By 0.50 s it is still at 5, and by
		// 2.0 s it is expected to have reached 0.
		dummy.Add<DummyPlayer>("_wig", wig.gameObject, "_delayMin", 0.5f, "_delayMax", 1f, "_fallSpeed", 0.1f, "_separateDelay", 3f, "_flash", flash);
		parent.On();
		// While the dummy holds the wig, every fragment is kinematic.
		Assert.All(Bodies(wig), body => Assert.True(body.isKinematic));
		Run(0.48f);
		Assert.Equal(5f, dummy.transform.position.y);
		Run(1.5f);
		Assert.Equal(0f, dummy.transform.position.y);
		var xs = new List<float>();
		// This loop samples at most 150 steps, or 3 s, and stops as soon as the wig has been put
		// under the stage object.
		for (var i = 0; i < 150 && wig.transform.parent != parent.transform; i++)
		{
			Run(0.02f);
			xs.Add(dummy.transform.position.x);
		}
		Assert.All(xs, x => Assert.InRange(x, -1f, 1f));
		// The first sample that touches a bound must be followed by one back inside, so the walk
		// turns around rather than sticking at ±1.
		var turn = xs.FindIndex(x => x == 1f || x == -1f);
		Assert.InRange(System.Math.Abs(xs[turn + 1]), 0f, 0.99f);
		Assert.Equal(parent.transform, wig.transform.parent);
		Assert.All(Bodies(wig), body => Assert.False(body.isKinematic));
		Assert.True(tween.enabled);
		var flashes = Playing("SE_Flash");
		Assert.True(flashes > 0);
		Run(1f);
		// The flash sound count is the same a second later, so the flash does not repeat.
		Assert.Equal(flashes, Playing("SE_Flash"));
		Assert.Equal(0f, flash.color.a, 3);
	}

	[Fact]
	public void PowerBallShakesFiresOnceAndThrowsTheWigEvenAfterAnotherContact()
	{
		// With a time limit of 2.3 s, the stage ends during the last Run, at 2.34 s. The shake
		// camera's depth is then expected back at 0.
		Open(2.3f);
		var shaker = MakeShaker(true);
		var ball = Make("PowerBall");
		ball.Add<Rigidbody2D>("isKinematic", true);
		var hands = new[] { Make("Hand", ball), Make("Hand", ball) };
		foreach (var hand in hands)
		{
			hand.Add<Collider2D>("enabled", false, "isTrigger", true);
			hand.Add<TweenPosition>("enabled", false);
		}
		var wave = Make("ShockWave");
		wave.Add<ParticleSystem>();
		var beam = Make("Beam");
		beam.Add<ParticleSystem>();
		// _hands points at the ball itself, so both Hand children are the hands. A shock-wave time
		// of exactly 1 s fixes when the beam fires.
		ball.Add<PowerBall>("_hands", ball, "_shockWave", wave, "_beam", beam, "_screenShaker", shaker, "_shockWaveTimeMin", 1f, "_shockWaveTimeMax", 1f).On();
		var wig = MakeWig().On();
		Touch(ball, Kid(wig, 0));
		// This second contact comes from the player. The assertions below expect one aura loop and
		// later one attack sound, so it does not start another round.
		Touch(ball, MakePlayer());
		Assert.False(wig.NeedToNotice);
		Assert.True(wave.activeSelf);
		Assert.All(hands, hand => Assert.True(hand.GetComponent<TweenPosition>().enabled && hand.GetComponent<Collider2D>().enabled && !hand.GetComponent<Collider2D>().isTrigger));
		Assert.Equal(1, Playing("SE_Aura_Loop"));
		Run(0.5f);
		Assert.False(beam.activeSelf);
		var angle = ball.transform.rotation.eulerAngles.z;
		// Between 0 and 0.52 s the ball only shakes, so its z angle stays within 20° either side
		// of zero.
		Assert.True(angle <= 20f || angle >= 340f);
		Run(0.52f);
		Assert.True(beam.activeSelf && shaker.gameObject.activeSelf);
		Assert.All(hands, hand => Assert.False(hand.GetComponent<Collider2D>().enabled));
		Assert.True(Bodies(wig)[0].velocity.y > 0f);
		Run(0.6f);
		Assert.True(wig == null);
		Run(0.7f);
		Assert.Equal(0f, Camera.main.depth);
		Assert.Equal(1, Playing("SE_Attack"));
	}

	[Fact]
	public void CannonLaunchesGrowsHoldsAndReleasesTheWig()
	{
		Open();
		var cannon = Make("Cannon");
		var tween = cannon.Add<TweenPosition>();
		var smoke = Make("Smoke", cannon);
		smoke.SetActive(false);
		var wig = MakeWig();
		// The launch delay and the floating time are both fixed, at 0.5 s and 1 s.
		cannon.Add<Cannon>("_delayMin", 0.5f, "_delayMax", 0.5f, "_flotaingTimeMin", 1f, "_flotaingTimeMax", 1f, "_wig", wig, "_smokeEffect", smoke).On();
		Assert.False(wig.gameObject.activeSelf || tween.enabled);
		// The wig starts hidden at scale 0.1 and grows once launched.
		Assert.Equal(0.1f, wig.transform.localScale.x);
		Run(0.52f);
		Assert.True(smoke.activeSelf && wig.gameObject.activeSelf && tween.enabled);
		Assert.Equal(1, Playing("SE_Launch"));
		Assert.True(Bodies(wig)[0].velocity.y > 0f);
		Run(0.6f);
		Assert.InRange(wig.transform.localScale.x, 0.3f, 0.4f);
		// At 1.14 s the wig is held floating: its bodies are kinematic with no vertical speed, and
		// its scale is between 0.3 and 0.4.
		Assert.All(Bodies(wig), body => Assert.True(body.isKinematic && body.velocity.y == 0f));
		Run(1f);
		// After floating it reaches scale 0.7, and its bodies are dynamic again and moving up.
		Assert.Equal(0.7f, wig.transform.localScale.x, 4);
		Assert.All(Bodies(wig), body => Assert.True(!body.isKinematic && body.velocity.y > 0f));
	}

	[Fact]
	public void CupsShuffleThenLowerWhereTheyStandAndTurnOver()
	{
		Open();
		var shuffler = Trigger("Shuffler");
		// The cups sit at x 0, 2, 4 and 6 inside the shuffler, each with a dynamic body.
		var cups = Enumerable.Range(0, 4).Select(i => Make("Cup", shuffler, 2f * i)).ToArray();
		foreach (var cup in cups)
		{
			cup.Add<Rigidbody2D>();
		}
		var spawn = Make("WigSpawn").On();
		// The spawn object was just activated. The loop below waits for it to become active again,
		// so the shuffler is expected to switch it off.
		shuffler.Add<CupShuffler>("_shuffleTime", 0.3f, "_shuffleSpan", 0.2f, "_shuffleCount", 3, "_angularVelocity", 300f, "_downHeight", 1f, "_wigSpawn", spawn).On();
		var wig = MakeWig().On();
		Touch(shuffler, Kid(wig, 0));
		Run(2.02f);
		Assert.True(wig == null);
		var shuffled = new float[4];
		for (var i = 0; i < 200 && !spawn.activeSelf; i++)
		{
			// Samples are taken only while cup 0 is partway down, so they hold the slots where the
			// shuffle left the cups before they turned over.
			if (cups[0].transform.position.y is < 0f and > -0.95f)
			{
				shuffled = cups.Select(cup => cup.transform.position.x).ToArray();
			}
			Run(0.02f);
		}
		Assert.True(spawn.activeSelf);
		// Whatever the order, the sampled x values must be a permutation of the four starting
		// slots.
		Assert.Equal(new[] { 0f, 2f, 4f, 6f }, shuffled.OrderBy(x => x));
		foreach (var (cup, x) in cups.Zip(shuffled))
		{
			Assert.Equal(x, cup.transform.position.x);
			Assert.Equal(-1f, cup.transform.position.y, 1);
			Assert.Equal(180f, cup.transform.rotation.eulerAngles.z);
			Assert.False(cup.GetComponent<Rigidbody2D>().isKinematic);
		}
	}

	[Fact]
	public void BubblesDriftInsideBordersUntilOneBreaks()
	{
		Open();
		var breaker = Make("Breaker");
		// The three start points span x from -1.9 to 2.4 and y from -0.2 to 4.1. The drift checks
		// allow about 0.02 to 0.07 beyond that box.
		var bubbles = new[] { (2.4f, 4.1f), (-1.9f, -0.2f), (0f, 2f) }.Select(point => Make("Bubble", breaker, point.Item1, point.Item2)).ToArray();
		foreach (var bubble in bubbles)
		{
			bubble.Add<SpriteRenderer>();
			bubble.Add<Animator>("enabled", false);
			MakeWig(bubble);
			bubble.Add<SoapBubble>();
		}
		breaker.Add<RandomSoapBubbleBreaker>("_waitTimeMin", 1f, "_waitTimeMax", 1f).On();
		// With a wait of exactly 1 s, no bubble has broken at 0.92 s. Every wig is still
		// unnoticed, with kinematic bodies and disabled colliders.
		Run(0.9f);
		foreach (var bubble in bubbles)
		{
			Assert.InRange(bubble.transform.localPosition.x, -1.92f, 2.42f);
			Assert.InRange(bubble.transform.localPosition.y, -0.25f, 4.17f);
			Assert.False(bubble.GetComponentsInChildren<Wig>()[0].NeedToNotice);
			Assert.All(Bodies(bubble.transform), body => Assert.True(body.isKinematic && !body.GetComponent<Collider2D>().enabled));
		}
		Run(0.12f);
		// By 1.04 s exactly one bubble has broken, which is shown by its Animator being enabled.
		var broken = Assert.Single(bubbles, bubble => bubble.GetComponent<Animator>().enabled);
		Assert.True(broken.GetComponentsInChildren<Wig>()[0].NeedToNotice);
		Assert.All(Bodies(broken.transform), body => Assert.True(!body.isKinematic && body.GetComponent<Collider2D>().enabled));
		Assert.Equal(1, Playing("SE_Balloon"));
		Run(2f);
		Assert.False(broken.GetComponent<SpriteRenderer>().enabled);
		// Two seconds later, only the broken bubble's wig needs noticing, and the sprite of the
		// broken bubble is hidden.
		Assert.Single(bubbles, bubble => bubble.GetComponentsInChildren<Wig>()[0].NeedToNotice);
	}
}
