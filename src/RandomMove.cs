/*
 * Moves the object between random points around its start: each leg interpolates from the previous
 * point to a new target over _moveTime, fires _onMoveEnd, then waits _waitTime.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ランダム移動
/// </summary>
public class RandomMove : MonoBehaviour
{
	/// <summary>剛体</summary>
	private Rigidbody2D _rigidbody2D;

	/// <summary>移動に要する時間（単位：秒）</summary>
	[SerializeField]
	private float _moveTime;

	/// <summary>移動に要する残り時間</summary>
	private float _moveLimit;

	/// <summary>待機に要する時間（単位：秒）</summary>
	[SerializeField]
	private float _waitTime;

	/// <summary>待機に要する残り時間</summary>
	private float _waitLimit;

	/// <summary>移動範囲（最小）</summary>
	[SerializeField]
	private Vector2 _moveBorderMin;

	/// <summary>移動範囲（最大）</summary>
	[SerializeField]
	private Vector2 _moveBorderMax;

	/// <summary>移動終了時イベント</summary>
	[SerializeField]
	private EventDelegate _onMoveEnd;

    /// <summary>次の移動先の座標</summary>
    private Vector3 _nextPoint;

    /// <summary>前の移動元の座標</summary>
    private Vector3 _previousPoint;

	/// <summary>初期座標</summary>
	private Vector3 _initialPostion;


	private void Awake( )
	{
		_rigidbody2D = gameObject.GetComponent<Rigidbody2D>( );

		_initialPostion = transform.position;
		SetNextPoint();
		// No wait, so the first leg starts on the first Update.
		_waitLimit = 0;
	}


	private void SetNextPoint()
	{
		_previousPoint = transform.position;
		_nextPoint = _initialPostion;
		// Offsets are drawn around the initial position, not the current one, so the object stays
		// inside the border box around its start.
		_nextPoint.x += Random.Range( _moveBorderMin.x, _moveBorderMax.x );
		_nextPoint.y += Random.Range( _moveBorderMin.y, _moveBorderMax.y );
		_moveLimit = _moveTime;
	}


	private void Update( )
	{
		_waitLimit -= Time.deltaTime;
		if ( _waitLimit > 0 )
		{
			return;
		}

		_moveLimit = Mathf.Max( 0, _moveLimit - Time.deltaTime );

		// rate falls from 1 to 0; with _moveTime 2 and 0.5 left it is 0.25, placing the object
		// three quarters of the way to _nextPoint.
		var rate = _moveLimit / _moveTime;
		var newPoint = rate * _previousPoint + ( 1 - rate ) * _nextPoint;

		if ( _rigidbody2D == null )
		{
			transform.position = newPoint;
		}
		else
		{
			_rigidbody2D.MovePosition( newPoint );
		}

		if ( _moveLimit == 0 )
		{
			_onMoveEnd.Execute();
			SetNextPoint();
			_waitLimit = _waitTime;
		}
	}
}
