/*
 * Drives a hair tonic bottle: OnFinishedMove frees the cap and starts the shake tween, and each
 * OnFinishedShake counts one shake down, drops the wig out when one shake remains and turns on the
 * bottle collider at zero.
 */
using UnityEngine;

public class HairTonic : MonoBehaviour {
	[SerializeField] GameObject _cap;
	[SerializeField] GameObject _wig;
	[SerializeField] GameObject _bottleColider;
	[SerializeField] TweenPosition _shakeTween;
	[SerializeField] int _shakeNumMin;
	[SerializeField] int _shakeNumMax;
	int _shakeNum;

    void Awake()
    {
		_wig.SetActive (false);
		_bottleColider.SetActive(false);
		_shakeTween.enabled = false;
		_shakeNum = UnityEngine.Random.Range(_shakeNumMin, _shakeNumMax);
    }

	public void OnFinishedMove()
	{
		_cap.transform.SetParent (this.transform.parent);
		_cap.GetComponent<Rigidbody2D> ().isKinematic = false;
		SingletonMonoBehaviour<SEManager>.Instance.PlaySE (AudioName.SE_CAP);
		_shakeTween.enabled = true;
		_shakeTween.ResetToBeginning();
	}

	public void OnFinishedShake()
	{
		_shakeNum--;
		// With _shakeNum 4 the count goes 3, 2, then 1, where the wig appears and setting to equal
		// to from makes the final shake motionless, then 0, where the collider turns on and the
		// tween is not restarted.
		if(_shakeNum == 1)
		{
			_wig.SetActive (true);
			_wig.GetComponent<Wig> ().AddForce (new Vector2 (0.0f, -500.0f));
			_shakeTween.to = _shakeTween.from;
		}
		else if(_shakeNum == 0)
		{
			_bottleColider.SetActive(true);
		}

		if(_shakeNum != 0)
		{
			_shakeTween.delay = 0.0f;
			_shakeTween.enabled = true;
			_shakeTween.ResetToBeginning();
		}
	}
}
