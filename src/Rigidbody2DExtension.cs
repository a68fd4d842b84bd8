using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a body still and lets it go on later with the velocities it had.
/// </summary>
public static class Rigidbody2DExtension
{
	private struct Motion
	{
		public Vector2 velocity;

		public float angularVelocity;
	}

	private static readonly Dictionary<GameObject, Motion> _pausedMotions = new Dictionary<GameObject, Motion>();

	/// <summary>
	/// Keeps the body's velocities with that object and holds the body still.
	/// </summary>
	public static void Pause(this Rigidbody2D rigidBody, GameObject key)
	{
		_pausedMotions[key] = new Motion { velocity = rigidBody.velocity, angularVelocity = rigidBody.angularVelocity };
		rigidBody.velocity = Vector2.zero;
		rigidBody.angularVelocity = 0f;
		rigidBody.isKinematic = true;
	}

	/// <summary>
	/// Gives back what Pause kept and lets the body move again; with nothing kept it does nothing.
	/// </summary>
	public static void Resume(this Rigidbody2D rigidBody, GameObject key)
	{
		Motion motion;
		if (!_pausedMotions.TryGetValue(key, out motion))
		{
			return;
		}
		_pausedMotions.Remove(key);
		rigidBody.isKinematic = false;
		rigidBody.velocity = motion.velocity;
		rigidBody.angularVelocity = motion.angularVelocity;
	}
}
