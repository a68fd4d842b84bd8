/*
 * Cuts wigs that touch it until a random count runs out, then breaks apart: each contact before
 * the last knocks the wig's pieces away, and the final contact instead destroys the wig spawner
 * and sends the two blades flying.
 */
using UnityEngine;

public class Scissors : MonoBehaviour
{
	[SerializeField]
	private GameObject _leftScissor = null;

	[SerializeField]
	private GameObject _rightScissor = null;

	[SerializeField]
	private GameObject _wigSpawn = null;

	[SerializeField]
	private int _cuttingNumMin = 0;

	[SerializeField]
	private int _cuttingNumMax = 0;

	private int _cuttingNum = 0;

	void Awake()
	{
		_cuttingNum = UnityEngine.Random.Range(_cuttingNumMin, _cuttingNumMax);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		var wig = other.GetComponentInParent<Wig>();
		if (wig == null)
		{
			return;
		}
		_cuttingNum--;
		if (_cuttingNum != 0)
		{
			wig.NeedToNotice = false;
			other.GetComponent<HingeJoint2D>().enabled = false;
			foreach(var item in wig.transform.GetComponentsInChildren<Collider2D>())
			{
				item.enabled = false;
			}
			foreach(var item in wig.transform.GetComponentsInChildren<Rigidbody2D>())
			{
				// Pieces are pushed away from the wig's root by their x offset: a piece 0.2 to the
				// right gets a force of (200, 600).
				var direction = item.transform.position.x - wig.transform.position.x;
				item.AddForce(new Vector2(direction * 1000f, 600f));
				item.AddTorque(Random.Range(-100f, 100f));
			}
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_CUT, delay:0f);
			return;
		}
		// The last contact leaves its wig uncut; the blades lose their tweens and become physical,
		// spinning and flying in opposite directions.
		Destroy(_wigSpawn);
		GetComponent<Collider2D>().enabled = false;
		_leftScissor.GetComponent<TweenRotation>().enabled = false;
		_rightScissor.GetComponent<TweenRotation>().enabled = false;
		_leftScissor.GetComponent<Rigidbody2D>().isKinematic = false;
		_rightScissor.GetComponent<Rigidbody2D>().isKinematic = false;
		_leftScissor.GetComponent<Rigidbody2D>().AddTorque(-700f);
		_rightScissor.GetComponent<Rigidbody2D>().AddTorque(700f);
		_leftScissor.GetComponent<Rigidbody2D>().AddForce(new Vector2(-500f, 500f));
		_rightScissor.GetComponent<Rigidbody2D>().AddForce(new Vector2(500f, 500f));
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_CUT2, delay:0f);
	}
}
