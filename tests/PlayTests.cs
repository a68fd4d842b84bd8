/*
 * Tests for player dragging, the end of the stage and sound playback. Each test opens a scene and
 * drives it with pointer messages, contacts and 0.02 s steps. It checks positions, GameManager
 * results and the AudioSources on SEManager.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Stage;

public class PlayTests
{
	[Fact]
	public void DragMovesCatcherByPointerOffsetWithinBand()
	{
		var manager = Open();
		var player = MakePlayer();
		var mirror = MakePlayer(true);
		player.On();
		mirror.On();
		var belt = player.GetComponent<SurfaceEffector2D>();
		Run(0.02f);
		Pointer(0f, 0f, true);
		Pointer(100f, 500f);
		// A drag of 100 px moves the player 1 unit in x. The y value of 500 px is expected to stop
		// at -3.29, and later -500 stops at -5.1. The mirror moves the opposite way, and the belt
		// speed is -150.
		Assert.Equal(new Vector3(1f, -3.29f), player.transform.position);
		Assert.Equal(-1f, mirror.transform.position.x);
		Assert.Equal(-150f, belt.speed);
		Run(0.02f);
		// One step later the belt speed has eased toward zero, from -150 to -135.
		Assert.Equal(-135f, belt.speed, 3);
		Pointer(50f, -500f);
		Assert.Equal(new Vector3(0.5f, -5.1f), player.transform.position);

		player.IsFreeze = true;
		Pointer(0f, 0f);
		Assert.Equal(0.5f, player.transform.position.x);
		player.IsFreeze = false;
		// Both freezing and the end of the game block further drags.
		manager.GameEnd(true);
		Pointer(0f, 0f);
		Assert.Equal(0.5f, player.transform.position.x);
	}

	[Fact]
	public void StageEndsOnceAsMissOnNoticedWigAtLineAndAsClearWhenTimeRunsOut()
	{
		var manager = Open(1f);
		var results = new List<bool>();
		manager.OnGameEnd += results.Add;
		var line = Line();
		var wig = MakeWig().On();
		wig.NeedToNotice = false;
		// A contact from an unnoticed wig and one from the player are both ignored. The two later
		// contacts and the timeout then add only one result, a miss.
		Touch(line, Kid(wig, 0));
		wig.NeedToNotice = true;
		Touch(line, MakePlayer());
		Assert.True(manager.IsPlayingGame);
		Touch(line, Kid(wig, 0));
		Touch(line, Kid(wig, 1));
		Run(1.1f);
		Assert.False(manager.IsPlayingGame);
		Assert.Equal(new[] { false }, results);

		manager = Open(1f);
		manager.OnGameEnd += results.Add;
		Run(0.9f);
		Assert.True(manager.IsPlayingGame);
		// The second stage is still playing at 0.92 s and ends by 1.02 s, reporting a clear.
		Run(0.1f);
		Assert.False(manager.IsPlayingGame);
		Assert.Equal(new[] { false, true }, results);
	}

	[Fact]
	public void SoundsPlayOnceAfterDelayLoopAndStop()
	{
		Open();
		var se = SingletonMonoBehaviour<SEManager>.Instance;
		Host.Register("SE_Cut", AudioClip.Create("SE_Cut", 22050, 1, 44100, false));
		// The clip is 0.5 s long (22050 samples at 44100 Hz). With a 0.2 s delay and a pitch of 2,
		// it is silent at 0.20 s, plays at 0.24 s and has stopped by 0.84 s.
		se.PlaySE("SE_Cut", 0.2f, 0.5f, 2f);
		Run(0.18f);
		Assert.Equal(0, Playing("SE_Cut"));
		Run(0.04f);
		var source = Assert.Single(Sources("SE_Cut"));
		Assert.Equal((0.5f, 2f, false), (source.volume, source.pitch, source.loop));
		Run(0.6f);
		Assert.False(source.isPlaying);

		se.PlayLoop("SE_Quake");
		se.PlaySE("SE_Cut");
		Assert.Equal(2, se.GetComponents<AudioSource>().Length);
		Run(2f);
		Assert.True(Assert.Single(Sources("SE_Quake")).loop);
		se.StopSE("SE_Quake");
		Assert.Equal(0, Playing("SE_Quake"));
	}

	[Fact]
	public void LoopsStartWithTheirObjectsAndStopAtTheEnd()
	{
		var manager = Open();
		Make("Shower").Add<Shower>().On();
		Make("Dryer").Add<Dryer>().On();
		Make("Flame").Add<Flame>("_target", Make("Link").On()).On();
		var shaker = MakeShaker(true);
		shaker.On();
		Run(0.3f);
		var loops = new[] { "SE_WaterLoop", "SE_Dryer_Loop", "SE_Fire_Loop", "SE_Quake" };
		foreach (var name in loops)
		{
			Assert.True(Assert.Single(Sources(name)).loop);
		}
		// A miss ends the game, which stops all four loops and resets the camera depth.
		manager.GameEnd(false);
		foreach (var name in loops)
		{
			Assert.Equal(0, Playing(name));
		}
		Assert.Equal(0f, Camera.main.depth);
	}
}
