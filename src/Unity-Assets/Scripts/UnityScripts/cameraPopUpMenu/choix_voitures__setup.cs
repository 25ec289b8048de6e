/*
 * Cycles a three-way vehicle choice on each click: decompte steps 0, 1, 2 and back to 0, and each
 * value shows one of v1, v2 or v3 together with its matching v1jeu, v2jeu or v3jeu object and sets
 * the vehicleName label.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class vehicleselectAP : MonoBehaviour
{
    /// <summary>
    /// Selected index, kept in 0..2 because OnMouseDown wraps the value 3 straight back to 0.
    /// </summary>
    public int decompte;
    public GameObject v1;
    public GameObject v2;
    public GameObject v3;
    public GameObject v1jeu;
    public GameObject v2jeu;
    public GameObject v3jeu;
    public TextMesh vehicleName;

    public vehicleselectAP()
    {
    }

    /// <summary>
    /// Applies state 0 before any click, so the first click moves to index 1.
    /// </summary>
    public virtual void Start()
    {
        v1.SetActive(true);
        v2.SetActive(false);
        v3.SetActive(false);
        v1jeu.SetActive(true);
        v2jeu.SetActive(false);
        v3jeu.SetActive(false);
        vehicleName.text = "car";
    }

    public virtual void OnMouseDown()
    {
        decompte++;
        // Wrap step: from index 2 a click gives 3, which becomes 0 here and selects v1 and v1jeu
        // within the same call.
        if (decompte == 3) decompte -= 3;
        if (decompte == 0)
        {
            v1.SetActive(true);
            v2.SetActive(false);
            v3.SetActive(false);
            v1jeu.SetActive(true);
            v2jeu.SetActive(false);
            v3jeu.SetActive(false);
            vehicleName.text = "car";
        }

        if (decompte == 1)
        {
            v1.SetActive(false);
            v2.SetActive(true);
            v3.SetActive(false);
            v1jeu.SetActive(false);
            v2jeu.SetActive(true);
            v3jeu.SetActive(false);
            vehicleName.text = "tank";
        }

        if (decompte == 2)
        {
            v1.SetActive(false);
            v2.SetActive(false);
            v3.SetActive(true);
            v1jeu.SetActive(false);
            v2jeu.SetActive(false);
            v3jeu.SetActive(true);
            vehicleName.text = "tank";
        }
    }

    public virtual void Main()
    {
    }
}
