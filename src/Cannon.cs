/*
 * Launches a wig once after a random delay: the cannon starts its position tween, shows smoke,
 * plays a sound and throws the wig up with a small random sideways push while it grows from 0.1 to
 * 0.7 scale. Two delayed callbacks then pause the wig's bodies after 0.5 s and resume them after a
 * random float time, so the wig hangs in mid-air.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Cannon : MonoBehaviour {
	[SerializeField] float _delayMin;
	[SerializeField] float _delayMax;
	float _delay;

	[SerializeField] float _flotaingTimeMin;
	[SerializeField] float _flotaingTimeMax;

	[SerializeField] Wig _wig;

	[SerializeField] GameObject _smokeEffect;

    void Awake()
    {
		// If the delay starts at or below zero, Update returns at once and the cannon never fires.
		_delay = UnityEngine.Random.Range(_delayMin, _delayMax);
		GetComponent<TweenPosition> ().enabled = false;
		_wig.gameObject.SetActive (false);
		_wig.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
    }

    void Update()
    {
		if (_delay <= 0.0f)
		{
			return;
		}

		_delay -= Time.deltaTime;
		if (_delay > 0.0f)
		{
			return;
		}

		_smokeEffect.SetActive (true);
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE (AudioName.SE_LAUNCH);
		GetComponent<TweenPosition> ().enabled = true;
		_wig.gameObject.SetActive (true);
		_wig.AddForce (new Vector2(UnityEngine.Random.Range(-50.0f, 50.0f), 800.0f));

		var tween = TweenScale.Begin(_wig.gameObject, 1.5f, new Vector3(0.7f, 0.7f, 0.7f));
		tween.ignoreTimeScale = false;
		tween.ResetToBeginning();
		tween.PlayForward();

		StartCoroutine(MonoBehaviorExtentsion.DelayMethod(this, 0.5f, () => {
			var rigidBodyList = new List<Rigidbody2D>(_wig.GetComponentsInChildren<Rigidbody2D>());
			foreach (var rigidBody in rigidBodyList)
			{
				rigidBody.Pause(rigidBody.gameObject);
			}
		}));

		// Resume comes 0.5 s plus the float time after launch, so a float time of 2 s gives 2.5 s,
		// and the wig stays paused for exactly the float time.
		StartCoroutine(MonoBehaviorExtentsion.DelayMethod(this, 
			0.5f + UnityEngine.Random.Range(_flotaingTimeMin, _flotaingTimeMax), () => {
			var rigidBodyList = new List<Rigidbody2D>(_wig.GetComponentsInChildren<Rigidbody2D>());
			foreach (var rigidBody in rigidBodyList)
			{
				rigidBody.Resume(rigidBody.gameObject);
			}
		}));
    }
}
