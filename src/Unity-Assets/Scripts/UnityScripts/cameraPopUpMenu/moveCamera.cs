/*
 * On click, places camera1 at the configured position (x, y, z) with euler angles (Rx, Ry, Rz) and
 * sets camera2's orthographic size to zoom.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class moveCamera : MonoBehaviour
{
    public float x;
    public float y;
    public float z;
    public float Rx;
    public float Ry;
    public float Rz;
    public float zoom;
    public GameObject camera1;
    public Camera camera2;

    public moveCamera()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseDown()
    {
        camera1.transform.localPosition = new Vector3(x, y, z);
        camera1.transform.eulerAngles = new Vector3(Rx, Ry, Rz);
        // orthographicSize is half the visible height in world units, so zoom 10 shows 20 units
        // from top to bottom.
        camera2.orthographicSize = zoom;
    }

    public virtual void Main()
    {
    }
}
