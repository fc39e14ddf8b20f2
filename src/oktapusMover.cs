/*
 * Moves this object back and forth along z between its Awake position and offset units beyond it,
 * easing with SmoothStep; each leg lasts about 1/speed seconds, 2 at the defaults. Update starts
 * move only while canCycle is set, move hands off to back, and back sets canCycle again, so one
 * leg runs at a time.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[Serializable]
public class oktapusMover : MonoBehaviour
{
    public float speed;
    public float offset;
    private Vector3 startingPos;
    private float newTarget;
    private bool canCycle;
    public oktapusMover()
    {
        speed = 0.5f;
        offset = 2.5f;
        canCycle = true;
    }
    public virtual void Awake()
    {
        startingPos = transform.position;
        newTarget = startingPos.z + offset;
    }
    public virtual void Update()
    {
        if (canCycle)
        {
            StartCoroutine(move());
            canCycle = false;
        }
    }
    public virtual IEnumerator move()
    {
        float t = 0;
        do
        {
            t += Time.deltaTime * speed;
            var position = transform.position;
            position.z = Mathf.SmoothStep(startingPos.z, newTarget, t);
            transform.position = position;
            yield return null;
        }
        while (t < 1f);
        // The return leg starts only if the object ends exactly on newTarget; otherwise canCycle
        // stays false and the motion stops.
        if (transform.position.z == newTarget)
        {
            StartCoroutine(back());
        }
    }
    public virtual IEnumerator back()
    {
        float t = 0;
        do
        {
            t += Time.deltaTime * speed;
            var position = transform.position;
            position.z = Mathf.SmoothStep(newTarget, startingPos.z, t);
            transform.position = position;
            yield return null;
        }
        while (t < 1f);
        if (transform.position.z == startingPos.z)
        {
            canCycle = true;
        }
    }
}
