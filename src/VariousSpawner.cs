/*
 * Treats its children as hidden templates and, after an initial delay, clones a random one every
 * _spawnSpan seconds at its own position, throwing it with random force and spin and destroying it
 * after two seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class VariousSpawner : MonoBehaviour
{
	[SerializeField]
	private float _delay = 0f;

	[SerializeField]
	private float _spawnSpan = 0f;
	
	private float _spawnLimit;

	private List<GameObject> _objectList = new List<GameObject>();

	private int _spawnNum = 0;

	void Awake()
	{
		foreach(Transform item in transform)
		{
			_objectList.Add(item.gameObject);
			item.gameObject.SetActive(false);
		}
		_spawnLimit = _spawnSpan;
	}

	void Update()
	{
		_delay -= Time.deltaTime;
		if (_delay > 0f)
		{
			return;
		}
		_spawnLimit -= Time.deltaTime;
		if (_spawnLimit > 0f)
		{
			return;
		}
		_spawnLimit = _spawnSpan;
		var spawnObj = GameObject.Instantiate<GameObject>(_objectList[UnityEngine.Random.Range(0, _objectList.Count)]);
		// Templates are inactive, so each clone starts inactive and must be switched on.
		spawnObj.SetActive(true);
		spawnObj.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-200f, 200f));
		spawnObj.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-200f, 200f),Random.Range(-500f, 0f)));
		spawnObj.transform.position = transform.position;
		Destroy(spawnObj, 2f);
		// The fall sound plays on spawns 0, 2, 4 and so on, and only while the game is playing.
		if (_spawnNum % 2 == 0 && SingletonMonoBehaviour<GameManager>.Instance.IsPlayingGame)
		{
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_FALL, delay:0f);
		}
		_spawnNum++;
	}
}
