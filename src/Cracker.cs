/*
 * Fires a party cracker once, two seconds after it appears: its child bodies, kept kinematic until
 * then, are released and thrown upward, the paper effect and the position tween start, and a sound
 * plays.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cracker : MonoBehaviour {
	[SerializeField] GameObject _paperEffect;
	[SerializeField] bool _isRight;
	[SerializeField] TweenPosition _tweenPostion;
	List<Rigidbody2D> _rigidbody2DList;

	float _delay = 2.0f;

    void Awake()
    {
		_rigidbody2DList = new List<Rigidbody2D>(transform.GetComponentsInChildren<Rigidbody2D>());
        for(int i = 0; i < _rigidbody2DList.Count; i++)
		{
			_rigidbody2DList[i].isKinematic = true;
		}
    }

    void Update()
    {
        if(_delay <= 0.0f)
		{
			return;
		}

		_delay -= Time.deltaTime;
		if(_delay > 0.0f)
		{
			return;
		}

		_paperEffect.SetActive(true);

		for (int i = 0; i < _rigidbody2DList.Count; i++)
		{
			_rigidbody2DList[i].isKinematic = false;
			// _isRight mirrors the throw: when set, the x force is -500 and the torque 100;
			// otherwise they are 500 and -100.
			_rigidbody2DList[i].AddForce(new Vector2(_isRight ? -500 : 500, 2300));
			_rigidbody2DList[i].AddTorque(_isRight ? 100 : -100);
		}

		_tweenPostion.enabled = true;
		_tweenPostion.ResetToBeginning();
		_tweenPostion.PlayForward();

		SingletonMonoBehaviour<SEManager>.Instance.PlaySE (AudioName.SE_CRACKER);
    }
}
