/*
 * At Awake, activates or deactivates this object from ProbabilityCalclator.DetectFromPercent on
 * _enablePer, and sets the optional pair to the opposite state.
 */
using UnityEngine;

/// <summary>
/// ランダム有効化
/// </summary>
public class RandomEnable : MonoBehaviour
{
	/// <summary>ペア</summary>
	[SerializeField]
	private GameObject _pair;

	/// <summary>有効率（単位：％）</summary>
	[SerializeField]
	private float _enablePer = 50;


	private void Awake( )
	{
		gameObject.SetActive( ProbabilityCalclator.DetectFromPercent( _enablePer ) );
		if ( _pair != null )
		{
			_pair.SetActive( !gameObject.activeSelf );
		}
	}
}
