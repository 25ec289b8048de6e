/*
 * Polls every half second and activates physicPart once clicOK equals 1; other values leave it as
 * it is, and nothing here deactivates it.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class physicEnablerJS : MonoBehaviour
{
    public int clicOK;
    public GameObject physicPart;

    public physicEnablerJS()
    {
    }

    public virtual void Start()
    {
        InvokeRepeating("physic", 0, 0.5f);
    }

    public virtual void physic()
    {
        if (clicOK == 1) physicPart.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
