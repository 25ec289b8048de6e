/*
 * Alternates camera1 between two fixed poses on clicks: one looking straight down and one tilted
 * to 70 degrees about x.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class rotate : MonoBehaviour
{
    public GameObject camera1;
    public int compte;

    public rotate()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseDown()
    {
        compte++;
        // compte goes 1, 2, then 3 becomes 1, so odd clicks pick the first pose and even clicks
        // the second; 0 is only its starting value.
        if (compte == 3) compte -= 2;
        if (compte == 1)
        {
            camera1.transform.localPosition = new Vector3(228f, 181f, 150.4f);
            camera1.transform.eulerAngles = new Vector3(90, 0, 0);
        }

        if (compte == 2)
        {
            camera1.transform.localPosition = new Vector3(227.89f, 156.7f, 96.2f);
            camera1.transform.eulerAngles = new Vector3(70, 0, 0);
        }
    }

    public virtual void Main()
    {
    }
}
