/*
 * Fires a bullet from the canon transform when a touch ray from the main camera hits CTRL's
 * collider, then blocks firing for one second through the shot1 flag.
 */
using System.Collections;
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class canonTank : MonoBehaviour
{
    public Transform bullet;
    public float bulletSpeed;
    public Transform canon;
    public bool shot1;
    public GameObject CTRL;
    public GameObject cubeTank;

    public canonTank()
    {
        // Default for new components; a value serialized in the scene or prefab replaces it.
        bulletSpeed = 121f;
    }

    public virtual void Start()
    {
        cubeTank.SetActive(false);
    }

    public virtual void Update()
    {
        var touchCount = Input.touchCount;
        for (int i = 0; i < touchCount; i++)
        {
            var ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
            RaycastHit hit;
            // Only a hit on CTRL's own collider counts, and only while shot1 is false.
            if (Physics.Raycast(ray, out hit) && hit.collider == CTRL.GetComponent<Collider>() && !shot1) SendMessage("shot");
        }
    }

    public virtual IEnumerator shot()
    {
        cubeTank.SetActive(true);
        shot1 = true;
        Transform newBullet = Instantiate(bullet, canon.position, canon.rotation);
        // The bullet leaves along canon's forward axis at bulletSpeed, e.g. 121 units per second.
        newBullet.GetComponent<Rigidbody>().velocity = canon.forward * bulletSpeed;
        cubeTank.SetActive(false);
        yield return new WaitForSeconds(1);
        // Reached one second after firing, reopening the trigger.
        shot1 = false;
    }

    public virtual void Main()
    {
    }
}
