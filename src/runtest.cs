/*
 * Moves the object along its own forward axis at 3 units per second.
 */
using System;
using UnityEngine;

[Serializable]
public class runtest : MonoBehaviour
{
    public virtual void Start() { }

    public virtual void Update() { transform.Translate(Vector3.forward * Time.deltaTime * 3); }
}
