using UnityEngine;

/// <summary>
/// The falling piece. Its children are the fragments, each a body with a collider, hinged in a chain.
/// </summary>
public class Wig : MonoBehaviour
{
	private bool _needToNotice = true;

	/// <summary>
	/// Whether the stage must notice this wig: one that needs notice reaching the game-over line ends it as a miss.
	/// </summary>
	public bool NeedToNotice
	{
		get { return _needToNotice; }
		set { _needToNotice = value; }
	}

	/// <summary>
	/// The last fragment of the chain.
	/// </summary>
	public GameObject TailFragment
	{
		get { return transform.GetChild(transform.childCount - 1).gameObject; }
	}

	public void AddForce(Vector2 force)
	{
		foreach (var rigidBody in GetComponentsInChildren<Rigidbody2D>())
		{
			rigidBody.AddForce(force);
		}
	}

	public void DestroySelf()
	{
		Destroy(gameObject);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (!_needToNotice || other.tag != TagName.GAME_OVER_LINE)
		{
			return;
		}
		SingletonMonoBehaviour<GameManager>.Instance.GameEnd(false);
	}
}
