/*
 * At Awake, picks one child at random; _isEnabled true activates only that child, false activates
 * all the others instead.
 */
using UnityEngine;

/// <summary>
/// ランダム選択
/// </summary>
public class RandomSelecter : MonoBehaviour
{
	[SerializeField]
	private bool _isEnabled;


	void Awake()
	{
		var maxCount = transform.childCount;
		var randomNo = Random.Range( 0, maxCount );

		for ( var childNo = 0; childNo < maxCount; childNo++ )
		{
			transform.GetChild( childNo ).gameObject.SetActive( randomNo == childNo == _isEnabled );
		}
	}
}
