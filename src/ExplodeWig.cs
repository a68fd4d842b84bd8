/*
 * After a fixed 0.7 seconds, breaks the object's physics pieces apart: each Rigidbody2D found
 * loses its hinge, is flung with a random velocity and spin between -20 and 20, and is destroyed
 * two seconds later, while the effect object is moved to the pieces' average position and shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ExplodeWig : MonoBehaviour
{
    [SerializeField]
    private GameObject _effect = null;

    private float _lifeTime = 0.7f;

    private void Explode()
    {
        SingletonMonoBehaviour<SEManager>.Instance.PlaySE(AudioName.SE_EXPLO_M, 0f, 1f, 1f);
        // GetComponentsInChildren also returns a Rigidbody2D on this object itself, so the root is
        // flung and destroyed too if it has one.
        var fragments = new List<Rigidbody2D>(transform.GetComponentsInChildren<Rigidbody2D>());
        Vector3 average = Vector3.zero;
        for (int fragmentIndex = 0; fragmentIndex < fragments.Count; fragmentIndex++)
        {
            if (fragments[fragmentIndex].gameObject.GetComponent<HingeJoint2D>() != null)
            {
                Destroy(fragments[fragmentIndex].gameObject.GetComponent<HingeJoint2D>());
            }
            var range = 20f;
            fragments[fragmentIndex].velocity = new Vector2(UnityEngine.Random.Range(range * -1f, range), UnityEngine.Random.Range(range * -1f, range));
            fragments[fragmentIndex].angularVelocity = UnityEngine.Random.Range(range * -1f, range);
            GameObject.Destroy(fragments[fragmentIndex].gameObject, 2f);
            average += fragments[fragmentIndex].transform.position;
        }
        _effect.transform.position = average / fragments.Count;
        _effect.SetActive(true);
    }

    void Update()
    {
        // Once _lifeTime is at or below zero this returns at once, so Explode runs on a single
        // frame only.
        if (_lifeTime <= 0f)
        {
            return;
        }
        _lifeTime -= Time.deltaTime;
        if (_lifeTime > 0f)
        {
            return;
        }
        Explode();
    }
}
