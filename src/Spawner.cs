using UnityEngine;

/// <summary>
/// Spawns once its delay, drawn on waking, runs out; a delay of zero or less spawns nothing more.
/// </summary>
public abstract class Spawner : MonoBehaviour
{
	[SerializeField]
	protected float _spawnDelayMin;

	[SerializeField]
	protected float _spawnDelayMax;

	/// <summary>How far along x a spawn point may stray either way.</summary>
	[SerializeField]
	private float _xRange;

	protected float _spawnDelay;

	protected virtual void Awake()
	{
		_spawnDelay = Random.Range(_spawnDelayMin, _spawnDelayMax);
	}

	void Update()
	{
		if (_spawnDelay <= 0f)
		{
			return;
		}
		_spawnDelay -= Time.deltaTime;
		if (_spawnDelay > 0f)
		{
			return;
		}
		Spawn();
	}

	public abstract void Spawn();

	protected Vector3 GetSpawnPoint()
	{
		var point = transform.position;
		point.x += Random.Range(-_xRange, _xRange);
		return point;
	}
}
