/*
 * Holds a wig in a block of ice, with the wig's colliders off until the ice breaks. When a
 * Player-tagged object enters the trigger, each ice block gets a collider and a new rigidbody and
 * is flung away, the wig is thrown upward and its colliders come back after 0.5 s. Touching the
 * game-over line destroys the ice and its wig instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ice : MonoBehaviour {
	[SerializeField] GameObject _iceBlocks;
	List<SpriteRenderer> _blockList;
	[SerializeField] Wig _wig;

	void Awake()
	{
		_blockList = new List<SpriteRenderer>(_iceBlocks.GetComponentsInChildren<SpriteRenderer>());

		var collisionList = new List<Collider2D>(_wig.GetComponentsInChildren<Collider2D>());
		foreach(var collision in collisionList)
		{
			collision.enabled = false;
		}
	}

	public void RemoveWig()
	{
		_wig.DestroySelf();
		// Clearing the reference makes the trigger skip the wig afterwards.
		_wig = null;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		//他者がGameOverと衝突して消して終了
		if(other.tag == TagName.GAME_OVER_LINE)
		{
			if(_wig != null)
			{
				_wig.DestroySelf();
			}
			Destroy(this.gameObject);
			return;
		}

		if(other.tag != TagName.PLAYER)
		{
			return;
		}


		SingletonMonoBehaviour<SEManager>.Instance.PlaySE (AudioName.SE_BROKEN_MIRROR);

		foreach (var block in _blockList)
		{
			block.GetComponent<Collider2D> ().enabled = true;

			Rigidbody2D rigidBody2D = block.gameObject.AddComponent<Rigidbody2D> ();
			rigidBody2D.gravityScale = 3.0f;
			rigidBody2D.interpolation = RigidbodyInterpolation2D.Interpolate;
			rigidBody2D.collisionDetectionMode = CollisionDetectionMode2D.Continuous;

			Vector2 force = (block.transform.position - other.transform.position).normalized;
			// Dividing by the distance makes nearer blocks fly harder: a block 0.5 units from the
			// player gets a force of 1600, and one 2 units away gets 400.
			force /= Vector3.Distance (block.transform.position, other.transform.position);
			rigidBody2D.AddForce (force * 800);
			rigidBody2D.AddTorque (Random.Range(-100.0f, 100.0f));
			block.transform.SetParent (this.transform.parent);
			Destroy (block.gameObject, 3.0f);
		}

		if(_wig != null)
		{
			_wig.transform.SetParent (this.transform.parent);
			var rigidBodyList = new List<Rigidbody2D> (_wig.GetComponentsInChildren<Rigidbody2D> ());
			foreach (var rigidBody in rigidBodyList)
			{
				rigidBody.AddForce (new Vector2(0, 2000 + Random.Range(0, 500)));
				rigidBody.AddTorque (Random.Range (-50, 50));
			}

			StartCoroutine(MonoBehaviorExtentsion.DelayMethod(_wig, 0.5f, () => {
				var collisionList = new List<Collider2D>(_wig.GetComponentsInChildren<Collider2D>());
				foreach(var collision in collisionList)
				{
					collision.enabled = true;
				}
			}));
		}
		// Turning off the collider and removing the rigidbody stops the ice from breaking a second
		// time.
		GetComponent<Collider2D> ().enabled = false;
		Destroy (GetComponent<Rigidbody2D> ());
	}
}
