/*
 * Gives a particle explosion a physical push. One frame after spawning, rigidbodies whose
 * colliders overlap a sphere of radius 10 × the ParticleSystemMultiplier value receive
 * AddExplosionForce. For example, multiplier 2 gives radius 20 and force 8 at the default of 4.
 */
using UnityEngine;
using System.Collections;

namespace UnityStandardAssets.Effects
{
    public class ExplosionPhysicsForce : MonoBehaviour
    {
        public float explosionForce = 4;

        IEnumerator Start()
        {
            // wait one frame because some explosions instantiate debris which should then
            // be pushed by physics force
            yield return null;

            float multiplier = GetComponent<ParticleSystemMultiplier>().multiplier;
            float r = 10*multiplier;
            var cols = Physics.OverlapSphere(transform.position, r);
            var rigidbodies = new System.Collections.Generic.List<Rigidbody>();
            foreach (var col in cols)
            {
                // A body with several colliders in range is listed only once, so it gets a single
                // push.
                if (col.attachedRigidbody != null && !rigidbodies.Contains(col.attachedRigidbody))
                {
                    rigidbodies.Add(col.attachedRigidbody);
                }
            }
            foreach (var rb in rigidbodies)
            {
                rb.AddExplosionForce(explosionForce*multiplier, transform.position, r);
            }
        }
    }
}
