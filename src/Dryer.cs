/*
 * Plays the dryer's looping sound from Start and stops it when GameManager reports that the game
 * has ended.
 */
using UnityEngine;

public class Dryer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SingletonMonoBehaviour<SEManager>.Instance.PlayLoop (AudioName.SE_DRYER_LOOP);
		SingletonMonoBehaviour<GameManager>.Instance.OnGameEnd += GameEnd;
	}

	void GameEnd(bool isClear)
	{
		SingletonMonoBehaviour<SEManager>.Instance.StopSE (AudioName.SE_DRYER_LOOP);
	}
}
