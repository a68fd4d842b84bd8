using UnityEngine;

/// <summary>
/// The falling piece. Its children are the fragments, each a body with a collider, hinged in a chain.
/// </summary>
public class Wig : MonoBehaviour
{
	private bool _needToNotice = true;

	/// <summary>
	/// Whether the stage must notice this wig: the game-over line ends the stage as a miss when such a wig enters it.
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
}
