using UnityEngine;

/// <summary>
/// Sets one part of the world position or of the rotation, keeping the others.
/// </summary>
public static class TransformExtension
{
	public static void setPositionX(this Transform transform, float x)
	{
		var position = transform.position;
		position.x = x;
		transform.position = position;
	}

	public static void setPositionY(this Transform transform, float y)
	{
		var position = transform.position;
		position.y = y;
		transform.position = position;
	}

	public static void addPositionY(this Transform transform, float y)
	{
		transform.setPositionY(transform.position.y + y);
	}

	public static void rotationZ(this Transform transform, float z)
	{
		var angles = transform.rotation.eulerAngles;
		angles.z = z;
		transform.rotation = Quaternion.Euler(angles);
	}
}
