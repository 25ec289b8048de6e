/*
 * Toggles GrElement1 on each click on this object's collider; the element starts hidden.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class ACHIEVevent : MonoBehaviour
{
    public GameObject GrElement1;
    public int compte;

    public ACHIEVevent()
    {
    }

    public virtual void Start()
    {
        GrElement1.SetActive(false);
    }

    public virtual void OnMouseDown()
    {
        compte++;
        // compte wraps from 2 back to 0, so it alternates 1, 0, 1: odd clicks show the element,
        // even clicks hide it.
        if (compte == 2) compte -= 2;
        if (compte == 0) GrElement1.SetActive(false);
        if (compte == 1) GrElement1.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
