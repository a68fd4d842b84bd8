/*
 * Moves the player by dragging: a press records the body and touch positions, and each drag moves
 * the body by the touch's offset from that start, with height clamped between -5.1 and -3.29, and
 * sets the surface effector's speed from the horizontal step, which then decays each frame.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	private const float UPPER_LIMIT = -3.29f;

	private const float LOWER_LIMIT = -5.1f;

	private Rigidbody2D _rigidbody2D;

	private SurfaceEffector2D _surfaceEffector2D;

	private Vector3 _startTouchPoint;

	private Vector3 _startPoint;

	[SerializeField]
	private bool _isMirror;

	private bool _isFreeze = false;

	public float SurfaceSpeedRate
	{
		set { _surfaceSpeedRate = value; } 
	}

	private float _surfaceSpeedRate = 150f;

	public bool IsFreeze
	{
		set { _isFreeze = value; }
	}


	void Awake()
	{
		_surfaceEffector2D = GetComponent<SurfaceEffector2D>();
		_rigidbody2D = gameObject.GetComponent<Rigidbody2D>();
	}

	void Start()
	{
		SingletonMonoBehaviour<FallThroughCatcher>.Instance.onDrag += OnDrag;
		SingletonMonoBehaviour<FallThroughCatcher>.Instance.onPressStart += OnPressStart;
	}

	void Update()
	{
		// Multiplying by 0.9 each frame fades the belt speed: -15 becomes -13.5, then -12.15.
		_surfaceEffector2D.speed *= 0.9f;
	}

	void OnPressStart()
	{
		_startPoint = transform.position;
		_startTouchPoint = GetTouchPoint();
		if (_isMirror)
		{
			_startTouchPoint.x *= -1f;
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (!SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame || _isFreeze)
		{
			return;
		}
		Vector3 currentPoint = GetTouchPoint();
		if (_isMirror)
		{
			currentPoint.x *= -1f;
		}
		// With _isMirror only the touch x values are negated, so dragging right by 1 moves the
		// body left by 1.
		Vector3 position = _startPoint + currentPoint - _startTouchPoint;
		position.y = Mathf.Clamp(position.y, LOWER_LIMIT, UPPER_LIMIT);
		var velocity = position.x - transform.position.x;
		_rigidbody2D.MovePosition(position);
		_surfaceEffector2D.speed = -velocity * _surfaceSpeedRate;
	}

	private Vector3 GetTouchPoint()
	{
		Vector3 point = Input.mousePosition;
		point.z = 0f;
		return Camera.main.ScreenToWorldPoint(point);
	}
}
