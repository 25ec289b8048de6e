/*
 * Hides cameraCompJeu and makes camera2 orthographic at start; a click then moves camera1 to a
 * fixed top-down pose, hides the ctrlgh and ctrldh objects and switches camera2 to perspective.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class GameCameraSwitch : MonoBehaviour
{
    public GameObject camera1;
    public GameObject cameraCompJeu;
    public GameObject ctrlgh;
    public GameObject ctrldh;
    public GameObject terrain;
    public Camera camera2;
    public GameObject jeu;

    public GameCameraSwitch()
    {
    }

    public virtual void Start()
    {
        cameraCompJeu.SetActive(false);
        camera2.orthographic = true;
    }

    public virtual void OnMouseDown()
    {
        camera1.transform.localPosition = new Vector3(227.89f, 159.2f, 150);
        // An x euler angle of 90 points the camera's forward axis straight down the world y axis.
        camera1.transform.eulerAngles = new Vector3(90, 0, 0);
        ctrlgh.SetActive(false);
        ctrldh.SetActive(false);
        // Nothing in this class makes camera2 orthographic again after this.
        camera2.orthographic = false;
    }

    public virtual void Main()
    {
    }
}
