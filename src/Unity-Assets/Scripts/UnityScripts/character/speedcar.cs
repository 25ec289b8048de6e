/*
 * Moves this object along its local x axis by maxSpeed every 0.02 seconds; maxSpeed 0.1, scheduled
 * 50 times a second, gives 5 units per second.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class moncar : MonoBehaviour
{
    public float maxSpeed;

    public moncar()
    {
    }

    public virtual void Start()
    {
        InvokeRepeating("car", 0, 0.02f);
    }

    public virtual void car()
    {
        transform.Translate(maxSpeed, 0, 0);
    }

    public virtual void Main()
    {
    }
}
