/*
 * Turns the first wig that touches it into udon: the udon appears at the wig's average position
 * with its average velocity, and the wig is hidden, moved to a random x and shown again after
 * _releaseLimit seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class WigToUdon : MonoBehaviour
{
	[SerializeField]
	private GameObject _udon = null;

	private Wig _wig = null;

	[SerializeField]
	private float _releaseLimit = 0f;

	void Awake()
	{
		_udon.SetActive(false);
	}

	void Update()
	{
		if (_releaseLimit <= 0f || _wig == null)
		{
			return;
		}
		_releaseLimit -= Time.deltaTime;
		if (_releaseLimit > 0f)
		{
			return;
		}
		_wig.gameObject.SetActive(true);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (_wig != null)
		{
			return;
		}
		_wig = other.GetComponentInParent<Wig>();
		if (_wig == null)
		{
			return;
		}
		_udon.SetActive(true);
		var rigidbodies = new List<Rigidbody2D>(_wig.GetComponentsInChildren<Rigidbody2D>());
		var average = Vector3.zero;
		var averageVelocity = Vector2.zero;
		foreach(var item in rigidbodies)
		{
			average += item.transform.position;
			averageVelocity += item.velocity;
		}
		// Positions x 0, 1 and 2 give an udon x of 1; every udon body gets the same averaged
		// velocity.
		_udon.transform.position = average / rigidbodies.Count;
		foreach(var item in _udon.GetComponentsInChildren<Rigidbody2D>())
		{
			item.velocity = averageVelocity / rigidbodies.Count;
		}
		_wig.gameObject.SetActive(false);
		_wig.transform.setPositionX(Random.Range(-1.5f, 1.5f));
	}
}
