/*
 * At start, sets this object's Rigidbody center of mass to com, given in the body's local space.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class centerMass : MonoBehaviour
{
    public Rigidbody rb;
    public Vector3 com;

    public centerMass()
    {
    }

    public virtual void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.centerOfMass = com;
    }

    public virtual void Main()
    {
    }
}
