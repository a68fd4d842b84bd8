/*
 * Shakes the screen by switching to a second camera and ping-ponging it and the background
 * sideways every 0.01 seconds. Start begins the shake, and Stop, called from elsewhere or on game
 * end, restores the main camera and removes the background tween; the quake loop sound follows
 * both when _needToPlaySE is set.
 */
using UnityEngine;

public class ScreenShaker : MonoBehaviour
{
	[SerializeField]
	private GameObject _shakeCamera = null;

	[SerializeField]
	private GameObject _back = null;

	[SerializeField]
	private bool _needToPlaySE = false;

	void Start()
	{
		// Lowering the main camera's depth lets the shake camera draw over it.
		Camera.main.depth = -100f;
		_shakeCamera.SetActive(true);
		var backTween = _back.AddComponent<TweenPosition>();
		var cameraTween = _shakeCamera.AddComponent<TweenPosition>();
		backTween.from = new Vector3(-1f, 0f, 0f);
		backTween.to = new Vector3(1f, 0f, 0f);
		cameraTween.from = new Vector3(-0.5f, 0f, -5f);
		cameraTween.to = new Vector3(0.5f, 0f, -5f);
		backTween.duration = 0.01f;
		cameraTween.duration = 0.01f;
		backTween.style = UITweener.Style.PingPong;
		cameraTween.style = UITweener.Style.PingPong;
		backTween.ignoreTimeScale = false;
		cameraTween.ignoreTimeScale = false;
		if (_needToPlaySE)
		{
			SingletonMonoBehaviour<GameManager>.Instance.OnGameEnd += GameEnd;
			SingletonMonoBehaviour<SEManager>.Instance.PlayLoop(AudioName.SE_QUAKE);
		}
	}
	
	private void GameEnd(bool isClear)
	{
		Stop();
	}
	
	public void Stop()
	{
		_shakeCamera.GetComponent<Camera>().depth = -100f;
		Camera.main.depth = 0f;
		_shakeCamera.SetActive(false);
		if (_back.GetComponent<TweenPosition>() != null)
		{
			_back.GetComponent<TweenPosition>().enabled = false;
		}
		_back.transform.localPosition = Vector3.zero;
		Destroy(_back.GetComponent<TweenPosition>());
		if (_needToPlaySE)
		{
			SingletonMonoBehaviour<SEManager>.Instance.StopSE(AudioName.SE_QUAKE);
		}
	}
}
