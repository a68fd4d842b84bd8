/*
 * Spawns the eagle prefab every _spwanSpan seconds at this position, offset vertically by a random
 * amount up to _yRange, and gives each eagle the shared lifetime and grab limit.
 */
using UnityEngine;

public class EagleSpwan : MonoBehaviour {
	[SerializeField] float _spwanSpan;
	float _spwanLimit;

	[SerializeField] float _lifeTime;
	[SerializeField] float _yRange;

	[SerializeField] int _trueCountMin;
	[SerializeField] int _trueCountMax;
	int _trueCount;

	[SerializeField] float _grabLimitMin;
	[SerializeField] float _grabLimitMax;
	float _grabLimit;

	void Awake()
	{
		_spwanLimit = _spwanSpan;
		// The integer overload of Random.Range excludes its maximum, so the count runs from
		// _trueCountMin to _trueCountMax - 1.
		_trueCount  = Random.Range(_trueCountMin, _trueCountMax);
		_grabLimit  = Random.Range(_grabLimitMin, _grabLimitMax);
	}

    void Update()
    {
		_spwanLimit -= Time.deltaTime;
		if (_spwanLimit > 0.0f)
		{
			return;
		}
		_spwanLimit = _spwanSpan;

		GameObject eagle = Instantiate(Resources.Load<GameObject>("Prefab/GameObject/Eagle"));
		eagle.transform.position = transform.position;
		eagle.transform.addPositionY(Random.Range(-_yRange, _yRange));

		// Only the eagle that brings the count to exactly zero is real; the others are fake.
		_trueCount--;
		// With _trueCount 3 the third eagle is real, and every later one is fake because the count
		// keeps going negative.
		eagle.GetComponent<Eagle>().Init(_trueCount != 0, _lifeTime, _grabLimit);
	}
}
