using System;
using UnityEngine;

/// <summary>
/// The stage's play: it starts with the manager and ends once, as a clear when the time runs out or as a
/// miss when a wig that needs notice reaches the game-over line.
/// </summary>
public class GameManager : SingletonMonoBehaviour<GameManager>
{
	/// <summary>制限時間（単位：秒）</summary>
	[SerializeField]
	private float _timeLimit;

	private bool _isPlayingGame = false;

	public bool IsPlayingGame
	{
		get { return _isPlayingGame; }
	}

	public event Action<bool> OnGameEnd;

	void Start()
	{
		_isPlayingGame = true;
	}

	void Update()
	{
		if (!_isPlayingGame)
		{
			return;
		}
		_timeLimit -= Time.deltaTime;
		if (_timeLimit <= 0f)
		{
			GameEnd(true);
		}
	}

	public void GameEnd(bool isClear)
	{
		if (!_isPlayingGame)
		{
			return;
		}
		_isPlayingGame = false;
		if (OnGameEnd != null)
		{
			OnGameEnd(isClear);
		}
	}
}
