/*
 * Cycles among five vehicle objects: clicks on this object raise decompte, another script can
 * lower it, and Update wraps the index into 0..4 each frame and shows the matching vehicle. All
 * v1phy to v5phy objects start inactive, and each state keeps its own one inactive.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class changeCar : MonoBehaviour
{
    /// <summary>
    /// Wraps only at exactly 5 or -1, so changes of one step between frames keep it in 0..4.
    /// </summary>
    public int decompte;
    public GameObject v1;
    public GameObject v2;
    public GameObject v3;
    public GameObject v4;
    public GameObject v5;
    public GameObject v1phy;
    public GameObject v2phy;
    public GameObject v3phy;
    public GameObject v4phy;
    public GameObject v5phy;

    public changeCar()
    {
    }

    /// <summary>
    /// Starts in the state that index 0 shows: only v1 visible.
    /// </summary>
    public virtual void Start()
    {
        v1.SetActive(true);
        v2.SetActive(false);
        v3.SetActive(false);
        v4.SetActive(false);
        v5.SetActive(false);
        v1phy.SetActive(false);
        v2phy.SetActive(false);
        v3phy.SetActive(false);
        v4phy.SetActive(false);
        v5phy.SetActive(false);
    }
    
    public virtual void OnMouseDown()
    {
        decompte++;
    }

    public virtual void Update()
    {
        if (decompte == 5) decompte -= 5;
        // Example: from index 0 one decrement gives -1, which becomes 4 here, and v5 is shown in
        // the same frame.
        if (decompte == -1) decompte += 5;
        // Each state shows its vehicle and hides at least both neighbours in the cycle, which
        // covers a step of one in either direction; the state is reapplied every frame while the
        // index holds.
        if (decompte == 0)
        {
            v5.SetActive(false);
            v1.SetActive(true);
            v2.SetActive(false);
            v3.SetActive(false);
            v1phy.SetActive(false);
        }

        if (decompte == 1)
        {
            v1.SetActive(false);
            v2.SetActive(true);
            v3.SetActive(false);
            v2phy.SetActive(false);
        }

        if (decompte == 2)
        {
            v4.SetActive(false);
            v1.SetActive(false);
            v2.SetActive(false);
            v3.SetActive(true);
            v3phy.SetActive(false);
        }

        if (decompte == 3)
        {
            v5.SetActive(false);
            v3.SetActive(false);
            v4.SetActive(true);
            v4phy.SetActive(false);
        }

        if (decompte == 4)
        {
            v1.SetActive(false);
            v4.SetActive(false);
            v5.SetActive(true);
            v5phy.SetActive(false);
        }
    }

    public virtual void Main()
    {
    }
}
