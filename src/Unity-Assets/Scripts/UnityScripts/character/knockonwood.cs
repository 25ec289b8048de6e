/*
 * Moves this object through a three-click cycle: the first click rotates it by (x, y, z) and then
 * translates it by (x2, y2, z2), the second translates it by (x3, y3, z3), and the third only
 * resets the counter.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class ClickMoveSequence : MonoBehaviour
{
    private int score;
    public int x;
    public int y;
    public int z;
    public int x2;
    public int y2;
    public int z2;
    public int x3;
    public int y3;
    public int z3;

    public ClickMoveSequence()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseDown()
    {
        score++;
        if (score == 1)
        {
            gameObject.transform.Rotate(new Vector3(x, y, z));
            // Translate works in local space after the rotation, so this offset follows the new
            // orientation.
            gameObject.transform.Translate(new Vector3(x2, y2, z2));
        }

        if (score == 2)
        {
            gameObject.transform.Rotate(new Vector3(0, 0, 0));
            gameObject.transform.Translate(new Vector3(x3, y3, z3));
        }

        // After this reset, the next click starts the cycle again from the first step.
        if (score == 3) score -= 3;
    }

    public virtual void Main()
    {
    }
}
