// A small working replacement of NGUI's tweens (NGUI is an asset-store package no registry serves),
// written from this game's calls: only the members the scripts use.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;

	public float duration = 1f;

	public float delay;

	public bool ignoreTimeScale = true;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	/// <summary>Time since the start, the delay included.</summary>
	private float _time;

	/// <summary>While enabled, after its delay, it moves from "from" toward "to"; Once ends disabled, then runs onFinished.</summary>
	void Update()
	{
		_time += Time.deltaTime;
		if (_time < delay)
		{
			return;
		}
		float factor = duration > 0f ? (_time - delay) / duration : 1f;
		if (style == Style.Loop)
		{
			Sample(factor % 1f);
		}
		else if (style == Style.PingPong)
		{
			factor %= 2f;
			Sample(factor > 1f ? 2f - factor : factor);
		}
		else if (factor < 1f)
		{
			Sample(factor);
		}
		else
		{
			Sample(1f);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	public void ResetToBeginning()
	{
		_time = 0f;
		Sample(0f);
	}

	public void PlayForward()
	{
		enabled = true;
	}

	protected abstract void Sample(float factor);

	/// <summary>Adds or reuses the tween on that object and plays it from the start.</summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		var tween = go.GetComponent<T>();
		if (tween == null)
		{
			tween = go.AddComponent<T>();
		}
		tween.duration = duration;
		tween._time = 0f;
		tween.enabled = true;
		return tween;
	}
}
