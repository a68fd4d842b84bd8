/*
 * Knocks away the decoy parts its trigger touches, skipping colliders inside a wig and those
 * without a parent rigidbody.
 */
using UnityEngine;

public class RushEagle : MonoBehaviour {
	int _hitCount = 0;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.GetComponentInParent<Wig>() || !other.transform.parent || !other.transform.parent.GetComponent<Rigidbody2D>())
		{
			return;
		}

		//鷲と被るので、嘴のコライダーはisTriggerにしておく
		other.isTrigger = true;

		//当たった囮を吹き飛ばす
		var force = new Vector2(- 700.0f, 400 * (1 - 2 * (_hitCount % 2)));
		// The vertical push alternates from hit to hit: 400 on even counts and -400 on odd ones.
		other.transform.parent.GetComponent<Rigidbody2D>().AddForce(force);
		other.transform.parent.GetComponent<Rigidbody2D>().gravityScale = 3.0f;
		_hitCount++;
	}
}
