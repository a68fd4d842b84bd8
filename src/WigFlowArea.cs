/*
 * Records each wig that enters and, after _lifeSpan seconds, stops all of their pieces and
 * destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class WigFlowArea : MonoBehaviour
{
	[SerializeField]
	private float _lifeSpan = 0f;

	private List<GameObject> _wigList = new List<GameObject>();
	
	void Update()
	{
		// A lifespan that starts at zero or below never expires.
		if (_lifeSpan <= 0f)
		{
			return;
		}
		_lifeSpan -= Time.deltaTime;
		if (_lifeSpan <= 0f)
		{
			foreach(var item in _wigList)
			{
				foreach(var rigidbody2D in item.transform.GetComponentsInChildren<Rigidbody2D>())
				{
					rigidbody2D.velocity = Vector2.zero;
					rigidbody2D.angularVelocity = 0f;
				}
			}
			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		var wig = other.transform.GetComponentInParent<Wig>();
		if (wig == null)
		{
			return;
		}
		// Several pieces of one wig enter separately, so each wig is listed once.
		if (_wigList.Contains(wig.gameObject))
		{
			return;
		}
		_wigList.Add(wig.gameObject);
	}
}
