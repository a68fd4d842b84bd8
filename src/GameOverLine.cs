using UnityEngine;

/// <summary>
/// The game-over line: a wig that needs notice entering it ends the stage as a miss.
/// </summary>
public class GameOverLine : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		var wig = other.GetComponentInParent<Wig>();
		if (wig == null || !wig.NeedToNotice)
		{
			return;
		}
		SingletonMonoBehaviour<GameManager>.Instance.GameEnd(false);
	}
}
