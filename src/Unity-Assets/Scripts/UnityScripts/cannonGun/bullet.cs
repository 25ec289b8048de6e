/*
 * Turns a projectile into an impact effect on a physics contact: it shows one particle object,
 * hides the other, plays a sound, waits one second and destroys its own game object.
 * OnCollisionEnter returns an enumerator that Unity runs as a coroutine, built from a nested
 * generator whose enumerator keeps its step in a state field.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class bullet : MonoBehaviour
{
    public GameObject ParticleSyst;
    public GameObject ParticleSyst2;
    public AudioSource source;

    public bullet()
    {
    }

    public virtual void Start()
    {
        // The impact effect stays hidden until the first collision.
        ParticleSyst.SetActive(false);
    }

    /// <summary>
    /// Each contact builds a fresh enumerator bound to this bullet, so another contact within the
    /// second starts another sequence.
    /// </summary>
    public virtual System.Collections.IEnumerator OnCollisionEnter()
    {
        return new CollisionWait(this).GetEnumerator();
    }

    public virtual void Main()
    {
    }

    [Serializable]
    internal sealed class CollisionWait : GenericGenerator<WaitForSeconds>
    {
        internal bullet Owner;

        public CollisionWait(bullet owner)
        {
            Owner = owner;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new CollisionWaitEnumerator(Owner);
        }

        [Serializable]
        internal sealed class CollisionWaitEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal bullet Owner;

            public CollisionWaitEnumerator(bullet owner)
            {
                Owner = owner;
            }

            /// <summary>
            /// 0 before the first step, 1 during the wait, 2 once finished.
            /// </summary>
            internal int state;

            public override bool MoveNext()
            {
                if (state == 0)
                {
                    Owner.ParticleSyst.SetActive(true);
                    Owner.ParticleSyst2.SetActive(false);
                    Owner.source.Play();
                    state = 1;
                    // Unity resumes the coroutine one second after this yield, which enters state
                    // 1.
                    Current = new WaitForSeconds(1);
                    return true;
                }

                if (state == 1)
                {
                    state = 2;
                    Destroy(Owner.gameObject);
                }

                // Returning false ends the coroutine.
                return false;
            }
        }
    }
}
