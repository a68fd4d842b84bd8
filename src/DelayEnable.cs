/*
 * Disables the listed behaviours and game objects at Awake, then enables them once the delay has
 * run out, counting only frames where GameManager reports the game is playing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 遅延有効化
/// </summary>
public class DelayEnable : MonoBehaviour
{
	/// <summary>有効化時間（単位：秒）</summary>
	[SerializeField]
	private float _delay;

	/// <summary>有効化対象リスト</summary>
	[SerializeField]
	private List<Behaviour> _targetList = new List<Behaviour>( );

	/// <summary>有効化対象オブジェクトリスト</summary>
	[SerializeField]
	private List<GameObject> _targetObjectList = new List<GameObject>( );


	void Awake()
	{
		foreach ( var target in _targetList )
		{
			target.enabled = false;
		}
		foreach ( var target in _targetObjectList )
		{
			target.SetActive( false );
		}
	}


	// Update is called once per frame
	void Update()
	{
		// A delay at or below zero stops further counting, so the targets are enabled only once; a
		// delay set to zero leaves them disabled.
		if ( _delay <= 0 || !SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame )
		{
			return;
		}

		_delay -= Time.deltaTime;
		if ( _delay <= 0 )
		{
			foreach ( var target in _targetList )
			{
				target.enabled = true;
			}
			foreach ( var target in _targetObjectList )
			{
				target.SetActive( true );
			}
		}
	}
}
