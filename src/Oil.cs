/*
 * Runs an oil-pouring sequence: Awake freezes the player and hooks OnFinishedRotate to the
 * bottle's rotation tween; when that fires, the cap drops under physics and oil effects and sounds
 * start a three-second timer, after which Update frees the player and slides the bottle away.
 */
using UnityEngine;

public class Oil : MonoBehaviour
{
	[SerializeField]
	private GameObject _oilEffect = null;

	[SerializeField]
	private GameObject _cap = null;

	[SerializeField]
	private TweenAlpha _gelTween = null;

	[SerializeField]
	private TweenRotation _tweenRotation = null;
	
	[SerializeField]
	private GameObject _player = null;

	private float _flowingTime = 0f;

	void Awake()
	{
		_gelTween.enabled = false;
		_gelTween.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		_cap.GetComponent<Rigidbody2D>().isKinematic = true;
		_player.GetComponent<Player>().SurfaceSpeedRate = 200f;
		_player.GetComponent<Player>().IsFreeze = true;
		EventDelegate.Set(_tweenRotation.onFinished, OnFinishedRotate);
	}

	void OnFinishedRotate()
	{
		Destroy(GetComponent<TweenRotation>());
		_cap.GetComponent<Rigidbody2D>().isKinematic = false;
		_cap.GetComponent<Rigidbody2D>().AddForce(new Vector2(50f, -500f));
		_cap.transform.SetParent(transform.parent);
		_oilEffect.SetActive(true);
		_flowingTime = 3f;
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_CAP, delay:0f);
		// Twenty oil sounds start at 0.3 s and follow in 0.15 s steps, so the last one plays at
		// 3.15 s.
		for (var i = 0; i < 20; i++)
		{
			StartCoroutine(this.DelayMethod(0.3f + 0.15f * i, () => {
				SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_OIL, delay:0f);
			}));
		}
		_gelTween.enabled = true;
		_gelTween.ResetToBeginning();
		_gelTween.PlayForward();
	}

	void Update()
	{
		if (GetComponent<TweenPosition>() != null)
		{
			return;
		}
		if (_flowingTime == 0f)
		{
			return;
		}
		// Clamping to zero lets the == 0 check above stop the countdown once it has ended; the
		// TweenPosition added below also stops later frames at the first check.
		_flowingTime = Mathf.Max(0f, _flowingTime - Time.deltaTime);
		if (_flowingTime > 0f)
		{
			return;
		}
		_player.GetComponent<Player>().IsFreeze = false;
		var localPosition = transform.localPosition;
		localPosition.x += 10f;
		var tweenPosition = TweenPosition.Begin(this.gameObject, 0.5f, localPosition);
		tweenPosition.ignoreTimeScale = false;
		tweenPosition.delay = 0.3f;
		tweenPosition.ResetToBeginning();
		tweenPosition.PlayForward();
	}
}
