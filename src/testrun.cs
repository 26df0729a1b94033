/*
 * Idles eric for five seconds, then switches it to "run B" and starts moving this object along z.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class testrun : MonoBehaviour
{
    public float speed;

    public bool run;

    public Transform eric;

    public virtual IEnumerator Start()
    {
        speed = 0.1f;
        eric.animation.Play("idle");
        yield return new WaitForSeconds(5);
        run = true;
        eric.animation.Play("run B");
    }

    public virtual void Update()
    {
        if (run)
        {
            // speed is per frame rather than per second, so 0.1 at 60 frames per second is 6 units
            // per second.
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speed);
        }
    }
}
