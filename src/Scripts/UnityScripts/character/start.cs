/*
 * Hides the murs object once when the scene starts; nothing here shows it again.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class SelectorStateStart : MonoBehaviour
{
    public GameObject murs;

    public SelectorStateStart()
    {
    }

    public virtual void Start()
    {
        murs.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
