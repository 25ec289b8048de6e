/*
 * On click, steps the changeCar selection on button back by one; changeCar.Update wraps a value of
 * -1 round to 4.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class CarPrevButton : MonoBehaviour
{
    public GameObject button;

    public CarPrevButton()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void OnMouseDown()
    {
        button.GetComponent<changeCar>().decompte--;
    }

    public virtual void Main()
    {
    }
}
