/*
 * Moves a decoy player that carries a wig. After a random delay it drops to _fallPoint, then paces
 * between x -1 and 1 with occasional flashes, and when _separateDelay runs out it lets go of the
 * wig by making the wig's bodies dynamic and moving it to the player's parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class DummyPlayer : MonoBehaviour {
	[SerializeField] GameObject _wig;
	List<Rigidbody2D> _rigidBody2DList;
	[SerializeField] float _delayMin;
	[SerializeField] float _delayMax;
	float _delay;
	[SerializeField] float _fallSpeed;
	[SerializeField] float _fallPoint;
	[SerializeField] float _separateDelay;
	[SerializeField] SpriteRenderer _flash;
	float _moveSpeed;

    void Awake()
    {
		_rigidBody2DList = new List<Rigidbody2D>(_wig.transform.GetComponentsInChildren<Rigidbody2D>());
		for(int i = 0; i < _rigidBody2DList.Count; i++)
		{
			_rigidBody2DList[i].isKinematic = true;
		}
		_delay = Random.Range(_delayMin, _delayMax);

		float x = Random.Range(-1.0f, 1.0f);
		transform.setPositionX(x);
		_moveSpeed = 1.5f;
		// Starting right of zero makes it walk left; starting at or left of zero makes it walk
		// right, at 1.5 units per second.
		if(x > 0.0f)
		{
			_moveSpeed *= -1;
		}
    }

    void Update()
    {
		_delay -= Time.deltaTime;
		if (_delay > 0.0f)
		{
			return;
		}

		float fallY = this.transform.position.y;
		//  落とす
		if (fallY > _fallPoint)
		{
			// _fallSpeed is measured per sixtieth of a second, so 0.05 gives 3 units per second,
			// and the clamp stops the drop exactly at _fallPoint.
			fallY = Mathf.Max (fallY - _fallSpeed * 60.0f * Time.deltaTime, _fallPoint);
			transform.setPositionY (fallY);
			return;
		}

		if (ProbabilityCalclator.DetectFromPercent (7) && _separateDelay > 0.0f)
		{
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE (AudioName.SE_FLASH);
			_flash.color = Color.white;

			StartCoroutine(MonoBehaviorExtentsion.DelayMethod(this, 0.08f, () => {
				_flash.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
			}));
		}

		float x = Mathf.Clamp(transform.position.x + _moveSpeed * Time.deltaTime, -1.0f, 1.0f);
		transform.setPositionX (x);
		if (x == -1.0f || x == 1.0f)
		{
			_moveSpeed *= -1;
		}

		_separateDelay -= Time.deltaTime;
		if (_separateDelay > 0.0f || _wig == null)
		{
			return;
		}

		for (int i = 0; i < _rigidBody2DList.Count; i++)
		{
			_rigidBody2DList[i].isKinematic = false;
		}

		SingletonMonoBehaviour<SEManager>.Instance.PlaySE (AudioName.SE_FLASH);
		_flash.GetComponent<TweenAlpha> ().enabled = true;
		_flash.GetComponent<TweenAlpha> ().ResetToBeginning();
		_flash.GetComponent<TweenAlpha> ().PlayForward ();
		_wig.transform.SetParent(this.transform.parent);
		// Clearing _wig makes the release run only once, because the check above returns from then
		// on.
		_wig = null;
    }
}
