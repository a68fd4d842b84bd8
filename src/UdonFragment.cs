/*
 * Each frame sits at the midpoint of two tips, e.g. (0,0) and (2,4) give (1,2).
 */
using UnityEngine;

public class UdonFragment : MonoBehaviour
{
	[SerializeField]
	private GameObject _previousTip = null;

	[SerializeField]
	private GameObject _nextTip = null;

	void Update()
	{
		transform.position = (_previousTip.transform.position + _nextTip.transform.position) * 0.5f;
	}
}
