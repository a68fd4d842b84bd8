/*
 * Destroys its game object once a lifetime, drawn at Awake between the serialized min and max, has
 * counted down.
 */
using UnityEngine;

/// <summary>
/// 遅延消滅
/// </summary>
public class DelayDestroy : MonoBehaviour
{
	/// <summary>寿命（単位：秒）（最小）</summary>
	[SerializeField]
	private float _lifeTimeMin;

	/// <summary>寿命（単位：秒）（最大）</summary>
	[SerializeField]
	private float _lifeTimeMax;

	/// <summary>寿命（単位：秒）</summary>
	private float _lifeTime = 0;


	void Awake( )
	{
		_lifeTime = Random.Range( _lifeTimeMin, _lifeTimeMax );
	}


	void Update( )
	{
		_lifeTime -= Time.deltaTime;
		// A lifetime of zero or less destroys the object on the first Update.
		if ( _lifeTime <= 0 )
		{
			Destroy( gameObject );
		}
	}
}
