/*
 * Plays the looping water sound from Start and stops it when the game ends.
 */
using UnityEngine;

public class Shower : MonoBehaviour
{

	void Start()
	{
		SingletonMonoBehaviour<SEManager>.Instance.PlayLoop(AudioName.SE_WATER_LOOP);
		SingletonMonoBehaviour<GameManager>.Instance.OnGameEnd += GameEnd;
	}

	private void GameEnd(bool isClear)
	{
		SingletonMonoBehaviour<SEManager>.Instance.StopSE(AudioName.SE_WATER_LOOP);
	}
}
