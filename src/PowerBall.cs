/*
 * Grabs a wig on contact, shakes for a random time, then fires a beam that pushes the wig upward
 * and calls its DestroySelf. OnTriggerEnter2D stores the wig and starts the shaking; Update turns
 * the ball to a random angle within 20 degrees each frame and, when _shockWaveTime runs out, makes
 * the attack once, scheduling the rest through delayed calls.
 */
using UnityEngine;

public class PowerBall : MonoBehaviour
{
	[SerializeField]
	private GameObject _hands = null;

	[SerializeField]
	private GameObject _shockWave = null;

	[SerializeField]
	private GameObject _beam = null;

	[SerializeField]
	private ScreenShaker _screenShaker = null;

	[SerializeField]
	private float _shockWaveTimeMin = 0f;

	[SerializeField]
	private float _shockWaveTimeMax = 0f;

	private float _shockWaveTime = 0f;

	private bool _isMoving = false;

	private float _angle = 0f;

	private Wig _wig = null;

	void Awake()
	{
		_shockWave.SetActive(false);
		_beam.SetActive(false);
		_shockWaveTime = UnityEngine.Random.Range(_shockWaveTimeMin, _shockWaveTimeMax);
	}

	void Update()
	{
		if (!_isMoving)
		{
			return;
		}
		var limit = 20f;
		_angle = Random.Range(-limit, limit);
		GetComponent<Rigidbody2D>().MoveRotation(_angle);

		_shockWaveTime -= Time.deltaTime;
		if (_shockWaveTime > 0f)
		{
			return;
		}
		foreach(Transform item in transform)
		{
			item.GetComponent<Collider2D>().enabled = false;
		}
		// The delayed calls run in this order: the wig is destroyed at 0.5 s, looping particles
		// and hand tweens stop at 0.9 s, and the screen shake stops at 1.1 s.
		_beam.SetActive(true);
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_ATTACK, delay:0f);
		_screenShaker.gameObject.SetActive(true);
		StartCoroutine(this.DelayMethod(1.1f, () => {
			_screenShaker.Stop();
		}));
		StartCoroutine(this.DelayMethod(0.9f, () => {
			_shockWave.GetComponent<ParticleSystem>().loop = false;
			_beam.GetComponent<ParticleSystem>().loop = false;
			foreach(var item in _hands.GetComponentsInChildren<TweenPosition>())
			{
				item.enabled = false;
			}
		}));
		_wig.AddForce(new Vector2(0f, 3000f));
		StartCoroutine(this.DelayMethod(0.5f, () => {
			_wig.DestroySelf();
		}));
		// _shockWaveTime is set only in Awake, so after the first attack a later wig contact fires
		// the beam on the next frame.
		_isMoving = false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Only a contact with a wig is kept; any other contact leaves the held wig as it is.
		var wig = other.GetComponentInParent<Wig>();
		if (wig == null)
		{
			return;
		}
		_wig = wig;
		_wig.NeedToNotice = false;
		foreach(Transform item in transform)
		{
			item.GetComponent<Collider2D>().enabled = true;
			item.GetComponent<Collider2D>().isTrigger = false;
		}
		foreach(var item in _hands.GetComponentsInChildren<TweenPosition>())
		{
			item.enabled = true;
		}
		_shockWave.SetActive(true);
		_isMoving = true;
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_AURA_LOOP, delay:0f);
	}
}
