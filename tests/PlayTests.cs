using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void Job1_DragMovesCatcherByPointerOffsetWithinBand()
	{
		var manager = Stage.Open();
		var player = Stage.MakePlayer();
		var mirror = Stage.MakePlayer(true);
		player.gameObject.On();
		mirror.gameObject.On();
		var belt = player.GetComponent<SurfaceEffector2D>();
		Stage.Run(0.02f);
		Stage.Pointer(0f, 0f, true);
		Stage.Pointer(100f, 500f);
		Assert.Equal(new Vector3(1f, -3.29f), player.transform.position);
		Assert.Equal(-1f, mirror.transform.position.x);
		Assert.Equal(-150f, belt.speed);
		Stage.Run(0.02f);
		Assert.Equal(-135f, belt.speed, 3);
		Stage.Pointer(50f, -500f);
		Assert.Equal(new Vector3(0.5f, -5.1f), player.transform.position);

		player.IsFreeze = true;
		Stage.Pointer(0f, 0f);
		Assert.Equal(0.5f, player.transform.position.x);
		player.IsFreeze = false;
		manager.GameEnd(true);
		Stage.Pointer(0f, 0f);
		Assert.Equal(0.5f, player.transform.position.x);
	}

	[Fact]
	public void Job2_StageEndsAsMissOnNoticedWigAtLineAndAsClearWhenTimeRunsOut()
	{
		var manager = Stage.Open(1f);
		var results = new List<bool>();
		manager.OnGameEnd += results.Add;
		var line = Stage.Make("Line");
		line.tag = TagName.GAME_OVER_LINE;
		line.Add<Collider2D>("isTrigger", true);
		var wig = Stage.MakeWig();
		wig.gameObject.On();
		Assert.True(manager.IsPlayingGame);
		Stage.Touch(wig, line);
		Assert.False(manager.IsPlayingGame);
		Assert.Equal(new[] { false }, results);

		manager = Stage.Open(1f);
		manager.OnGameEnd += results.Add;
		Stage.Run(0.9f);
		Assert.True(manager.IsPlayingGame);
		Stage.Run(0.1f);
		Assert.False(manager.IsPlayingGame);
		Assert.Equal(new[] { false, true }, results);
	}

	[Fact]
	public void StageEndsOnlyOnceAndNotForAWigThatNeedsNoNotice()
	{
		var manager = Stage.Open(1f);
		var results = new List<bool>();
		manager.OnGameEnd += results.Add;
		var line = Stage.Make("Line");
		line.tag = TagName.GAME_OVER_LINE;
		line.Add<Collider2D>("isTrigger", true);
		var wig = Stage.MakeWig();
		wig.gameObject.On();
		var other = Stage.Make("Other").Add<Collider2D>();
		wig.NeedToNotice = false;
		Stage.Touch(wig, line);
		wig.NeedToNotice = true;
		Stage.Touch(wig, other);
		Assert.True(manager.IsPlayingGame);
		Stage.Touch(wig, line);
		Stage.Touch(wig, line);
		Stage.Run(1.5f);
		Assert.Equal(new[] { false }, results);
	}

	[Fact]
	public void Job3_SoundsPlayOnceAfterDelayLoopAndStop()
	{
		Stage.Open();
		var se = SingletonMonoBehaviour<SEManager>.Instance;
		Host.Register(AudioName.SE_CUT, AudioClip.Create(AudioName.SE_CUT, 22050, 1, 44100, false));
		se.PlaySE(AudioName.SE_CUT, 0.2f, 0.5f, 2f);
		Stage.Run(0.18f);
		Assert.Equal(0, Stage.Playing(AudioName.SE_CUT));
		Stage.Run(0.04f);
		var source = Assert.Single(Stage.Sources(AudioName.SE_CUT));
		Assert.Equal((0.5f, 2f, false), (source.volume, source.pitch, source.loop));
		Stage.Run(0.6f);
		Assert.False(source.isPlaying);

		se.PlayLoop(AudioName.SE_QUAKE);
		se.PlaySE(AudioName.SE_CUT);
		Assert.Equal(2, se.GetComponents<AudioSource>().Length);
		Stage.Run(2f);
		Assert.True(Assert.Single(Stage.Sources(AudioName.SE_QUAKE)).loop);
		se.StopSE(AudioName.SE_QUAKE);
		Assert.Equal(0, Stage.Playing(AudioName.SE_QUAKE));
	}

	[Fact]
	public void Job4_LoopsStartWithTheirObjectsAndStopAtTheEnd()
	{
		var manager = Stage.Open();
		Stage.Make("Shower").Add<Shower>().gameObject.On();
		Stage.Make("Dryer").Add<Dryer>().gameObject.On();
		Stage.Make("Flame").Add<Flame>("_target", Stage.Make("Link").On()).gameObject.On();
		var shaker = Stage.MakeShaker(true);
		shaker.gameObject.On();
		Stage.Run(0.3f);
		var loops = new[] { AudioName.SE_WATER_LOOP, AudioName.SE_DRYER_LOOP, AudioName.SE_FIRE_LOOP, AudioName.SE_QUAKE };
		foreach (var name in loops)
		{
			Assert.True(Assert.Single(Stage.Sources(name)).loop);
		}
		manager.GameEnd(false);
		foreach (var name in loops)
		{
			Assert.Equal(0, Stage.Playing(name));
		}
		Assert.Equal(0f, Camera.main.depth);
	}
}
