/*
 * Start runs as a coroutine: after sec seconds it pauses explo together with its child particle
 * systems, and nothing here resumes it.
 */
using System.Collections;
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class particlePause : MonoBehaviour
{
    public ParticleSystem explo;
    public float sec;

    public particlePause()
    {
    }

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(sec);
        explo.Pause(true);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
