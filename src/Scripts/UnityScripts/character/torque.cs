/*
 * At scene start, finds the objects tagged GB, GH, DB and DH and disables the RearWheelTorque
 * component on each of them.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class startTorque : MonoBehaviour
{
    public startTorque()
    {
    }

    public virtual void Start()
    {
        // A missing tag or component makes this chain throw, which stops Start and leaves the
        // remaining wheels enabled.
        GameObject.FindWithTag("GB").GetComponent<RearWheelTorque>().enabled = false;
        GameObject.FindWithTag("GH").GetComponent<RearWheelTorque>().enabled = false;
        GameObject.FindWithTag("DB").GetComponent<RearWheelTorque>().enabled = false;
        GameObject.FindWithTag("DH").GetComponent<RearWheelTorque>().enabled = false;
    }

    public virtual void Main()
    {
    }
}
