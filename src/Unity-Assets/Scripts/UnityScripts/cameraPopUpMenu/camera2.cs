/*
 * Hides cameraCompJeu and makes camera2 orthographic at start; a click moves camera1 to a fixed
 * pose looking straight down and switches camera2 to perspective.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class OverviewCameraSwitch : MonoBehaviour
{
    public GameObject camera1;
    public GameObject cameraCompJeu;
    public Camera camera2;
    public GameObject jeu;

    public OverviewCameraSwitch()
    {
    }

    public virtual void Start()
    {
        cameraCompJeu.SetActive(false);
        camera2.orthographic = true;
    }

    public virtual void OnMouseDown()
    {
        camera1.transform.localPosition = new Vector3(540, 103, -254);
        camera1.transform.eulerAngles = new Vector3(90, 0, 0);
        // Perspective stays on for the rest of the scene, since only Start sets orthographic.
        camera2.orthographic = false;
    }

    public virtual void Main()
    {
    }
}
