/*
 * Spins a clock's minute and hour hands for a random time, then picks one hand at random and
 * brings the wig hanging from it to life. Each hand's wig is its first child, and ChangeWigState
 * switches it between frozen (kinematic, colliders off, not noticed) and live physics.
 */
using UnityEngine;

public class Clock : MonoBehaviour {
	[SerializeField] GameObject _hourHand;
	[SerializeField] GameObject _minuteHand;

	[SerializeField] float _rotationSpeed;
	[SerializeField] float _rotationTimeMin;
	[SerializeField] float _rotationTimeMax;
	float _rotationTime;
   
    void Awake()
    {
		_rotationTime = Random.Range(_rotationTimeMin, _rotationTimeMax);

		ChangeWigState(_hourHand.transform.GetChild(0).GetComponent<Wig>(), false);
		ChangeWigState(_minuteHand.transform.GetChild(0).GetComponent<Wig>(), false);
    }

	void ChangeWigState(Wig wig, bool enabled)
	{
		wig.NeedToNotice = enabled;

		foreach (var rigidBody in wig.GetComponentsInChildren<Rigidbody2D>())
		{
			rigidBody.isKinematic = !enabled;
		}

		foreach (var collider in wig.GetComponentsInChildren<Collider2D>())
		{
			collider.enabled = enabled;
		}
	}

    void Update()
    {
		if (_rotationTime <= 0.0f)
		{
			return;
		}

		float rot = _rotationSpeed * Time.deltaTime;
		if(_minuteHand != null)
		{
			_minuteHand.transform.rotationZ(_minuteHand.transform.rotation.eulerAngles.z + rot);
		}

		if(_hourHand != null)
		{
			// The hour hand turns at one sixtieth of the minute hand's rate, so a _rotationSpeed
			// of 360 gives 360 and 6 degrees per second.
			_hourHand.transform.rotationZ(_hourHand.transform.rotation.eulerAngles.z + rot / 60);
		}

		_rotationTime -= Time.deltaTime;
		if (_rotationTime > 0.0f)
		{
			return;
		}

		// Even odds choose which wig is released. Rotation stops from the next frame because
		// _rotationTime is now at or below zero.
		if (ProbabilityCalclator.DetectFromPercent(50))
		{
			ChangeWigState(_hourHand.transform.GetChild(0).GetComponent<Wig>(), true);
		}
		else
		{
			ChangeWigState(_minuteHand.transform.GetChild(0).GetComponent<Wig>(), true);
		}
    }
}
