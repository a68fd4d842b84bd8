using UnityEngine;

public class Shower : MonoBehaviour
{

	void Start()
	{
		SingletonMonoBehaviour<SEManager>.Instance.PlayLoop("SE_WaterLoop");
		// The water loop runs until the game ends and is stopped there.
		SingletonMonoBehaviour<GameManager>.Instance.OnGameEnd += GameEnd;
	}

	private void GameEnd(bool isClear)
	{
		SingletonMonoBehaviour<SEManager>.Instance.StopSE("SE_WaterLoop");
	}
}
