/*
 * Scales every particle system on this object and its children once, at Start. A multiplier of 2
 * doubles both start size and start speed.
 */
using UnityEngine;

namespace UnityStandardAssets.Effects
{
    public class ParticleSystemMultiplier : MonoBehaviour
    {
        public float multiplier = 1;


        // Use this for initialization
        private void Start()
        {
            var systems = GetComponentsInChildren<ParticleSystem>();
            foreach (var system in systems)
            {
                var main = system.main;
                main.startSizeMultiplier *= multiplier;
                main.startSpeedMultiplier *= multiplier;
            }
        }
    }
}
