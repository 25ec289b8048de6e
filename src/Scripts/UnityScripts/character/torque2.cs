/*
 * Every 0.1 seconds, starting at once, sets the motor torque of both assigned wheel colliders to
 * maxTorque, so a changed maxTorque takes effect within 0.1 seconds.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class RearWheelTorque : MonoBehaviour
{
    public WheelCollider WRRvehiculeDH;
    public WheelCollider WRLvehiculeDH;
    public float maxTorque;

    public RearWheelTorque()
    {
    }

    public virtual void Start()
    {
        InvokeRepeating("torque", 0, 0.1f);
    }

    public virtual void torque()
    {
        WRRvehiculeDH.motorTorque = maxTorque;
        WRLvehiculeDH.motorTorque = maxTorque;
    }

    public virtual void Main()
    {
    }
}
