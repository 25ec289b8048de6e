/*
 * Start runs as a coroutine that waits temps whole seconds and then destroys the object u.
 */
using System.Collections;
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class plane : MonoBehaviour
{
    public GameObject u;
    public int temps;

    public plane()
    {
    }

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(temps);
        Destroy(u);
    }

    public virtual void Main()
    {
    }
}
