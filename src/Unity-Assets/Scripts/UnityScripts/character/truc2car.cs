/*
 * Steers four wheel objects from eight touch controls: every 0.015 seconds it finds the wheels by
 * the tags held in gb, gh, db and dh, casts a main-camera ray for each touch, and turns the
 * matching wheel by turnSpeed degrees about its local y axis, with ctrld tags turning one way and
 * ctrlg tags the other.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class utimateControl : MonoBehaviour
{
    /// <summary>
    /// Degrees per call; 2 over about 67 scheduled calls a second gives about 133 degrees per
    /// second while a control is held.
    /// </summary>
    public int turnSpeed;
    public string gb;
    public string gh;
    public string db;
    public string dh;
    public float maxTorque;
    public float maxAngle;

    public utimateControl()
    {
        maxTorque = 200;
        maxAngle = 35;
    }

    public virtual void Start()
    {
        InvokeRepeating("control", 0, 0.015f);
    }

    public virtual void control()
    {
        // The wheels are looked up again on every call, so a missing tag leaves that wheel null
        // for that call only.
        GameObject wheelGB = GameObject.FindWithTag(gb);
        GameObject wheelGH = GameObject.FindWithTag(gh);
        GameObject wheelDB = GameObject.FindWithTag(db);
        GameObject wheelDH = GameObject.FindWithTag(dh);
        var touchCount = Input.touchCount;
        for (int i = 0; i < touchCount; i++)
        {
            var ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
            RaycastHit hit;
            // Controls 1 to 4 map to gb, gh, db and dh; each touch turns at most one wheel, since
            // a collider has a single tag.
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.tag == "ctrld1") wheelGB.transform.Rotate(new Vector3(0, turnSpeed, 0));
                if (hit.collider.tag == "ctrlg1") wheelGB.transform.Rotate(new Vector3(0, -turnSpeed, 0));
                if (hit.collider.tag == "ctrld2") wheelGH.transform.Rotate(new Vector3(0, turnSpeed, 0));
                if (hit.collider.tag == "ctrlg2") wheelGH.transform.Rotate(new Vector3(0, -turnSpeed, 0));
                if (hit.collider.tag == "ctrld3") wheelDB.transform.Rotate(new Vector3(0, turnSpeed, 0));
                if (hit.collider.tag == "ctrlg3") wheelDB.transform.Rotate(new Vector3(0, -turnSpeed, 0));
                if (hit.collider.tag == "ctrld4") wheelDH.transform.Rotate(new Vector3(0, turnSpeed, 0));
                if (hit.collider.tag == "ctrlg4") wheelDH.transform.Rotate(new Vector3(0, -turnSpeed, 0));
            }
        }
    }

    public virtual void Main()
    {
    }
}
