/*
 * Spins this object about its local y axis by TurnSpeed degrees every 0.03 seconds; TurnSpeed 2,
 * scheduled about 33 times a second, gives about 67 degrees per second.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class moderotate : MonoBehaviour
{
    public int TurnSpeed;

    public moderotate()
    {
    }

    public virtual void Start()
    {
        InvokeRepeating("rotate", 0, 0.03f);
    }

    public virtual void rotate()
    {
        gameObject.transform.Rotate(new Vector3(0, TurnSpeed, 0));
    }

    public virtual void Main()
    {
    }
}
