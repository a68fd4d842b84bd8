using UnityEngine;

public static class ProbabilityCalclator
{
	/// <summary>
	/// True with the given chance in percent.
	/// </summary>
	public static bool DetectFromPercent(float percent)
	{
		return Random.Range(0f, 100f) < percent;
	}
}
