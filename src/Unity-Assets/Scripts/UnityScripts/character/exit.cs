/*
 * On click, reloads the currently loaded scene by its index, resetting the scene's objects.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class exit : MonoBehaviour
{
    public exit()
    {
    }

    public virtual void OnMouseDown()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void Main()
    {
    }
}
