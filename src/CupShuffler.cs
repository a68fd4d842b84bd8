/*
 * Runs a cup-shuffle game as a state machine driven from Update. After an opening wait it destroys
 * any wig its trigger caught, then swaps the cups' goal positions and slides the cups there,
 * repeating _shuffleCount times with a _shuffleSpan pause between rounds. It can then lower the
 * cups by _downHeight, spins them until one tips past 90 degrees, sets all of them upside down,
 * makes them dynamic and activates the wig spawn. _cupList, _startPointList and _goalPointList
 * share indices, with one entry per direct child.
 */
using UnityEngine;
using System.Collections.Generic;

public class CupShuffler : MonoBehaviour {
	enum State {
		WaitStart,
		WaitShuffle,
		Shuffle,
		Up,
		Rotate,
		End
	}
	State _state;

	[SerializeField] float _shuffleTime;
	float _shuffleLimit;

	[SerializeField] float _shuffleSpan;
	[SerializeField] int _shuffleCount;

	[SerializeField] float _angularVelocity;
	[SerializeField] float _downHeight;

	[SerializeField] GameObject _wigSpawn;

	List<GameObject> _cupList = new List<GameObject>();
	List<GameObject> _wigList = new List<GameObject>();
	List<Vector3> _startPointList = new List<Vector3>();
	List<Vector3> _goalPointList = new List<Vector3>();

	/// <summary>
	/// This is the opening wait, and it is later reused as the pause between rounds.
	/// </summary>
	float _waitTime = 2.0f;

    void Awake()
	{
		foreach(Transform cup in transform)
		{
			_cupList.Add(cup.gameObject);
			_startPointList.Add(cup.gameObject.transform.position);
			_goalPointList.Add(cup.gameObject.transform.position);

			cup.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		}

		if (_wigSpawn)
		{
			_wigSpawn.SetActive(false);
		}
	}

    void Update()
    {
		if(_state == State.WaitStart || _state == State.WaitShuffle)
		{
			WaitShuffle();
		}
		else if(_state == State.Shuffle)
		{
			Shuffle();
		}
		else if(_state == State.Up)
		{
			Up();
		}
		else if(_state == State.Rotate)
		{
			Rotate();
		}
    }

	void WaitShuffle()
	{
		_waitTime -= Time.deltaTime;
		if(_waitTime > 0)
		{
			return;
		}

		if(_state == State.WaitStart)
		{
			// Only the pass out of WaitStart clears the wigs the trigger collected before
			// shuffling began.
			foreach(var wig in _wigList)
			{
				Destroy(wig);
			}
		}

		if(_shuffleCount <= 0)
		{
			_state = State.Rotate;
			return;
		}

		// Each cup swaps its goal with a random one, so the goals stay a permutation of the
		// original positions. The current positions are stored as this round's start points.
		for(int i = 0; i < _goalPointList.Count; i++)
		{
			int random = Random.Range(0, _goalPointList.Count);
			var tmp = _goalPointList[i];
			_goalPointList[i] = _goalPointList[random];
			_goalPointList[random] = tmp;

			_startPointList[i] = _cupList[i].transform.position;
		}

		_shuffleLimit = _shuffleTime;
		_shuffleCount--;
		_state = State.Shuffle;
	}

	void Shuffle()
	{
		_shuffleLimit = Mathf.Max(0, _shuffleLimit - Time.deltaTime);

		for(int i = 0; i < _goalPointList.Count; i ++)
		{
			var pos = _cupList[i].transform.position;
			float limit = _shuffleLimit / _shuffleTime;
			// Each frame moves a cup from where it is now toward its goal by the fraction 1 -
			// limit. With _shuffleTime 1 and 0.75 s left, it covers a quarter of the remaining
			// distance, and when the time reaches zero it lands on the goal.
			Vector3 newPos = pos * limit + _goalPointList[i] * (1 - limit);
			_cupList[i].transform.position = newPos;
		}

		if (_shuffleLimit > 0.0f)
		{
			return;
		}

		for (int i = 0; i < _goalPointList.Count; i++)
		{
			_cupList[i].transform.position = _goalPointList[i];
		}


		// After the last round, a zero _downHeight skips the lowering step and goes straight to
		// the spin.
		if (_shuffleCount == 0)
		{
			_state = _downHeight == 0.0f ? State.Rotate : State.Up;
		}
		else
		{
			_state = State.WaitShuffle;
			_waitTime = _shuffleSpan;
		}
	}

	void Up()
	{
		for(int i = 0; i < _goalPointList.Count; i++)
		{
			Vector3 pos = _cupList[i].transform.position;
			// The drop is measured against the first cup only.
			pos.y -= 5.0f * Time.deltaTime;
			_cupList[i].transform.position = pos;
		}

		if(_startPointList[0].y - _cupList[0].transform.position.y < _downHeight)
		{
			return;
		}

		// Every cup stays where the last shuffle left it, lowered by _downHeight.
		for(int i = 0; i < _goalPointList.Count; i++)
		{
			Vector3 pos = _goalPointList[i];
			// With a goal y of 2 and a _downHeight of 1.5, the cup is placed at y 0.5.
			pos.y -= _downHeight;
			_cupList[i].transform.position = pos;
		}

		_state = State.Rotate;
	}

	void Rotate()
	{
		bool isDown = false;

		foreach(var cup in _cupList)
		{
			float rotZ = cup.transform.rotation.eulerAngles.z;

			// An angle in (90, 180] counts as tipped. Cups outside that range keep receiving
			// _angularVelocity, and a single tipped cup ends the spin for all of them.
			if(rotZ <= 180.0f && rotZ > 90.0f)
			{
				isDown = true;
			}
			else
			{
				cup.GetComponent<Rigidbody2D>().angularVelocity = _angularVelocity;
			}
		}

		if(!isDown)
		{
			return;
		}

		_state = State.End;

		foreach (var cup in _cupList)
		{
			cup.transform.rotationZ(180.0f);
			cup.GetComponent<Rigidbody2D>().angularVelocity = 0.0f;
			cup.GetComponent<Rigidbody2D>().isKinematic = false;
		}

		if(_wigSpawn)
		{
			_wigSpawn.SetActive(true);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		var wig = other.transform.GetComponentInParent<Wig>();
		if(!wig || _wigList.Contains(other.gameObject))
		{
			return;
		}

		_wigList.Add(wig.gameObject);
		// Once the first wig is recorded, the group's own collider is turned off, so no later wig
		// is collected.
		GetComponent<Collider2D>().enabled = false;
	}

}
