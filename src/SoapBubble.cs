/*
 * Floats a bubble holding a wig around a fixed box in local space, then releases the wig when
 * broken. Awake freezes the wig's pieces and picks random motion limits; Update moves the bubble
 * at a constant speed in a wandering direction, bouncing off the box edges; Break stops that,
 * hands the pieces back to physics and hides the bubble.
 */
using System;
using UnityEngine;

public class SoapBubble : MonoBehaviour
{
	private Vector2 _speed = new Vector2();

	private float _magnitude;

	private Vector2 _accelerationMin;

	private Vector2 _accelerationMax;

	private static readonly Vector2 BORDER_MIN = new Vector2(-1.92f, -0.25f);

	private static readonly Vector2 BORDER_MAX = new Vector2(2.42f, 4.17f);

	private bool _isMoving = true;

	void Awake()
	{
		foreach(var item in transform.GetComponentsInChildren<Rigidbody2D>())
		{
			item.isKinematic = true;
			item.gameObject.GetComponent<Collider2D>().enabled = false;
		}
		transform.GetChild(0).GetComponent<Wig>().NeedToNotice = false;
		float accelerationLimitMin = 1.2f;
		float accelerationLimitMax = 1.6f;
		_accelerationMin = new Vector2(UnityEngine.Random.Range(-accelerationLimitMax, -accelerationLimitMin), UnityEngine.Random.Range(-accelerationLimitMax, -accelerationLimitMin));
		// Both bounds hold a magnitude between 1.2 and 1.6 per axis, so each frame's acceleration
		// can push either way.
		_accelerationMax = new Vector2(UnityEngine.Random.Range(accelerationLimitMax, accelerationLimitMin), UnityEngine.Random.Range(accelerationLimitMax, accelerationLimitMin));
		_magnitude = UnityEngine.Random.Range(0.2f, 1f);
	}

	void Update()
	{
		if (!_isMoving)
		{
			return;
		}
		Vector2 position = transform.localPosition;
		_speed.x += UnityEngine.Random.Range(_accelerationMin.x, _accelerationMax.x) * Time.deltaTime;
		_speed.y += UnityEngine.Random.Range(_accelerationMin.y, _accelerationMax.y) * Time.deltaTime;
		if (_speed.magnitude != 0f)
		{
			// Rescaling to _magnitude keeps the speed fixed, so the random acceleration only turns
			// the direction; the zero check covers the zeroed speed after a wall hit.
			_speed *= _magnitude / _speed.magnitude;
		}
		position += _speed * Time.deltaTime;
		position.x = Mathf.Clamp(position.x, BORDER_MIN.x, BORDER_MAX.x);
		position.y = Mathf.Clamp(position.y, BORDER_MIN.y, BORDER_MAX.y);
		// Clamp returns the bound exactly, so equality detects a wall; mirroring the range, e.g.
		// -1.3 to 1.5 into -1.5 to 1.3, reverses its drift.
		if (position.x == BORDER_MIN.x || position.x == BORDER_MAX.x)
		{
			var temp = _accelerationMin.x;
			_accelerationMin.x = _accelerationMax.x * -1f;
			_accelerationMax.x = temp * -1f;
			_speed = Vector2.zero;
		}
		if (position.y == BORDER_MIN.y || position.y == BORDER_MAX.y)
		{
			var temp = _accelerationMin.y;
			_accelerationMin.y = _accelerationMax.y * -1f;
			_accelerationMax.y = temp * -1f;
			_speed = Vector2.zero;
		}
		transform.localPosition = position;
	}

	public void Break()
	{
		_isMoving = false;
		transform.GetChild(0).GetComponent<Wig>().NeedToNotice = true;
		foreach(var item in transform.GetComponentsInChildren<Rigidbody2D>())
		{
			item.isKinematic = false;
			item.gameObject.GetComponent<Collider2D>().enabled = true;
		}
		GetComponent<Animator>().enabled = true;
		StartCoroutine(this.DelayMethod(0.22f, () => {
			GetComponent<SpriteRenderer>().enabled = false;
		}));
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_BALLOON, 0f, 1f, 1f);
	}
}
