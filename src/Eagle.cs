/*
 * Flies an eagle that may carry a wig on a hinge. Init detaches the wig from the eagle's transform
 * and marks it as noticed only for a real eagle. Update bobs the eagle according to its sprite
 * frame, lets a real eagle drop the wig after _grabLimit, and after _lifeTime destroys the eagle,
 * along with the wig if the eagle is fake.
 */
using UnityEngine;

public class Eagle : MonoBehaviour {
	[SerializeField] bool _isFake;
	[SerializeField] GameObject _wig;
	[SerializeField] float _lifeTime;
	[SerializeField] float _grabLimit;
	[SerializeField] Vector2 _velocity = new Vector2(-2.0f, 0.0f);

	bool _needToPlaySE = true;

	public void Init(bool isFake, float lifeTime, float grabLimit)
	{
		_isFake = isFake;
		_lifeTime = lifeTime;
		_grabLimit = grabLimit;


		_wig = transform.GetChild(0).gameObject;
		_wig.transform.SetParent(this.transform.parent);
		_wig.GetComponent<Wig>().NeedToNotice = !_isFake;
	}

    void Update()
    {
		// On this sprite frame the eagle rises at 1 unit per second, and one flap sound plays per
		// flap while x is between -5 and 5. On other frames the upward speed drops by 5 per
		// second.
		if (GetComponent<SpriteRenderer>().sprite.name == "main_eagle_3")
		{
			if (_needToPlaySE)
			{
				var pos = transform.position;
				if (pos.x < 5.0f)
				{
					if (pos.x > -5.0f)
					{
						SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_FLAP_WING, 0.0f, 1.0f, 1.0f);
						_needToPlaySE = false;
					}
				}
			}


			_velocity.y = 1.0f;
		}
		else
		{
			_needToPlaySE = true;
			_velocity.y += -5.0f * Time.deltaTime;
		}
		GetComponent<Rigidbody2D> ().velocity = _velocity;


		_grabLimit -= Time.deltaTime;
		if(_grabLimit <= 0.0f && !_isFake)
		{
			GetComponent<HingeJoint2D>().connectedBody = null;
		}


		_lifeTime -= Time.deltaTime;
		if (_lifeTime > 0.0f)
		{
			return;
		}

		_wig.transform.parent = this.transform;
		if(this.transform)
		{
			_wig.transform.SetParent(this.transform.parent);
		}
		GetComponent<HingeJoint2D>().connectedBody = null;


		Destroy(this.gameObject);

		if(_isFake)
		{
			_wig.GetComponent<Wig>().DestroySelf();
		}
    }
}
