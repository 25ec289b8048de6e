/*
 * Turns the object found by tag tagg by -3 degrees about its local y axis, each frame, for every
 * touch whose main-camera ray hits a collider tagged ctrlg1.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class JoystickG : MonoBehaviour
{
    public string tagg;
    public GameObject gg;

    public JoystickG()
    {
    }

    public virtual void Start()
    {
        gg = GameObject.FindWithTag(tagg);
    }

    public virtual void Update()
    {
        var touchCount = Input.touchCount;
        for (int i = 0; i < touchCount; i++)
        {
            var ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
            RaycastHit hit;
            // The negative angle turns opposite to the ctrld controls; at 60 frames per second one
            // finger gives 180 degrees per second.
            if (Physics.Raycast(ray, out hit) && hit.collider.tag == "ctrlg1") gg.transform.Rotate(new Vector3(0, -3, 0));
        }
    }

    public virtual void Main()
    {
    }
}
