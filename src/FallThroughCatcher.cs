using System;
using UnityEngine;

/// <summary>
/// NGUI's fall-through object: the presses and drags that hit no widget reach it.
/// </summary>
public class FallThroughCatcher : SingletonMonoBehaviour<FallThroughCatcher>
{
	public event Action onPressStart;

	public event Action<Vector2> onDrag;

	void Awake()
	{
		UICamera.fallThrough = gameObject;
	}

	void OnPress(bool isPressed)
	{
		if (isPressed && onPressStart != null)
		{
			onPressStart();
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null)
		{
			onDrag(delta);
		}
	}
}
