/*
 * Catches a wig by its tail fragment, pinning it to this body with a zero-length DistanceJoint2D,
 * and, when _isReRelase is set, lets it go after _cathcingTime seconds.
 */
using UnityEngine;

public class WigCatcher : MonoBehaviour
{
	[SerializeField]
	private bool _isReRelase;

	[SerializeField]
	private float _cathcingTime;

	private float _catchingLimit;
	private DistanceJoint2D _distanceJoint2D;

	private Wig _wig;

	void Update()
	{
		if (_distanceJoint2D == null || !_isReRelase)
		{
			return;
		}
		_catchingLimit -= Time.deltaTime;
		if (_catchingLimit <= 0f)
		{
			_wig.NeedToNotice = true;
			Destroy(_distanceJoint2D);
			// Destroy takes effect later, so the field is cleared here for the null checks to see
			// the release now.
			_distanceJoint2D = null;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (_distanceJoint2D != null || other.transform.parent == null)
		{
			return;
		}
		_wig = other.transform.GetComponentInParent<Wig>();
		if (_wig == null)
		{
			return;
		}
		var tailFragment = _wig.TailFragment;
		// Only the tail fragment is caught; other pieces are ignored.
		if (tailFragment != other.gameObject)
		{
			return;
		}
		_wig.NeedToNotice = false;
		_catchingLimit = _cathcingTime;
		transform.position = tailFragment.transform.position;
		_distanceJoint2D = tailFragment.AddComponent<DistanceJoint2D>();
		_distanceJoint2D.connectedBody = GetComponent<Rigidbody2D>();
		_distanceJoint2D.autoConfigureDistance = false;
		_distanceJoint2D.distance = 0f;
	}
}
