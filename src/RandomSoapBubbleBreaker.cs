/*
 * After a random wait, breaks one soap bubble chosen at random from its children, once.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomSoapBubbleBreaker : MonoBehaviour
{
	[SerializeField]
	private float _waitTimeMin = 0f;

	[SerializeField]
	private float _waitTimeMax = 0f;

	private float _waitTime = 0f;

	void Awake()
	{
		_waitTime = UnityEngine.Random.Range(_waitTimeMin, _waitTimeMax);
	}

	void Update()
	{
		// A wait that starts at zero or below means no bubble is ever broken.
		if (_waitTime <= 0f)
		{
			return;
		}
		_waitTime -= Time.deltaTime;
		if (_waitTime <= 0f)
		{
			var soapBubbles = new List<SoapBubble>(transform.GetComponentsInChildren<SoapBubble>());
			soapBubbles[Random.Range(0, soapBubbles.Count)].Break();
		}
	}
}
