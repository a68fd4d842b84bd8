using System;
using System.Collections;
using UnityEngine;

public static class MonoBehaviorExtentsion
{
	/// <summary>
	/// A coroutine that waits waitTime seconds, then calls action.
	/// </summary>
	public static IEnumerator DelayMethod(this MonoBehaviour mono, float waitTime, Action action)
	{
		yield return new WaitForSeconds(waitTime);
		action();
	}
}
