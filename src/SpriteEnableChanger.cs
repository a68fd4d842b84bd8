/*
 * Shows or hides the sprite of any object entering this trigger, per _isEnabled.
 */
using UnityEngine;

public class SpriteEnableChanger : MonoBehaviour
{
	[SerializeField]
	private bool _isEnabled;


	void OnTriggerEnter2D(Collider2D other)
	{
		var sr = other.gameObject.GetComponent<SpriteRenderer>();
		if ( sr == null )
		{
			return;
		}
		sr.enabled = _isEnabled;
	}
}
