/*
 * Moves a flame along a chain of hinged parts and burns one part every _burnSpan seconds, up to
 * _burnNum times. Start plays an ignition sound and then, after 0.2 s, the fire loop, which stops
 * when the game ends.
 */
using UnityEngine;

public class Flame : MonoBehaviour {
	[SerializeField] GameObject _target;
	[SerializeField] float _burnSpan;
	float _burnLimit;
	[SerializeField] int _burnNum;

    void Awake()
    {
		_burnLimit = _burnSpan;
    }

	void Start()
	{
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE (AudioName.SE_FIRE);
		StartCoroutine( MonoBehaviorExtentsion.DelayMethod(this, 0.2f, () => { SingletonMonoBehaviour<SEManager>.Instance.PlayLoop (AudioName.SE_FIRE_LOOP); }) );
		SingletonMonoBehaviour<GameManager>.Instance.OnGameEnd += GameEnd;
	}

    void Update()
    {
		float lerp = 0.2f;
		// The flame covers 90% of the gap each frame to a target more than 0.5 units away, and 20%
		// when the target is closer.
		if (Vector3.Distance(this.transform.position, _target.transform.position) > 0.5f)
		{
			lerp = 0.9f;
		}

		this.transform.position = Vector3.Lerp(this.transform.position, _target.transform.position, lerp);
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, _target.transform.rotation, lerp);


		_burnLimit -= Time.deltaTime;
		if (_burnLimit > 0.0f || _burnNum == 0)
		{
			return;
		}

		Destroy(_target);
		_burnNum--;
		// Destroy takes effect at the end of the frame, so the burned part's hinge can still be
		// read here. The next target is the body that hinge connects to, and zeroing its limits
		// stops it from swinging.
		_target = _target.GetComponent<HingeJoint2D>().connectedBody.gameObject;

		var limits = new JointAngleLimits2D();
		limits.min = 0.0f;
		limits.max = 0.0f;

		_target.GetComponent<HingeJoint2D>().limits = limits;
		_burnLimit = _burnSpan;
    }

	void GameEnd(bool isClear)
	{
		SingletonMonoBehaviour<SEManager>.Instance.StopSE (AudioName.SE_FIRE_LOOP);
	}
}
