/*
 * Spawns Ice prefabs at the base spawner's point, removing the wig from each until a random count
 * runs out.
 */
using UnityEngine;

public class IceSpawner : Spawner
{
	[SerializeField]
	private int _spawnNumMin = 0;

	[SerializeField]
	private int _spawnNumMax = 0;

	private int _spawnNum = 0;

	protected override void Awake() {
		base.Awake();
		_spawnNum = UnityEngine.Random.Range(_spawnNumMin, _spawnNumMax);
	}

	public override void Spawn()
	{
		var gameObject = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>("Prefab/GameObject/Ice"));
		gameObject.transform.position = GetSpawnPoint();
		gameObject.SetActive(true);

		// With a count of 3, the first two ices lose their wig and draw a new delay; the third
		// keeps its wig and draws none.
		_spawnNum--;
		if (_spawnNum != 0)
		{
			gameObject.GetComponent<Ice>().RemoveWig();
			_spawnDelay = UnityEngine.Random.Range(_spawnDelayMin, _spawnDelayMax);
		}
	}
}
