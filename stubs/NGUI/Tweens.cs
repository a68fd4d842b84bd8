// A small working replacement of NGUI's position, scale, rotation and alpha tweens, written from this game's calls.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;

	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		var tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;

	public Vector3 to = Vector3.one;

	protected override void Sample(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		var tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}

/// <summary>from and to are Euler angles.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;

	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.rotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
	}
}

/// <summary>Tweens the alpha of the SpriteRenderer on its object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;

	public float to = 1f;

	protected override void Sample(float factor)
	{
		var spriteRenderer = GetComponent<SpriteRenderer>();
		var color = spriteRenderer.color;
		color.a = from + (to - from) * factor;
		spriteRenderer.color = color;
	}
}
