// Replaces the RVP vehicle asset's bike camera: once started, it follows its target.
using UnityEngine;

namespace RVP
{
    public class BikeCamera : MonoBehaviour
    {
        public Transform target;
        public Vector3 offset = new Vector3(0, 2, -5);
        bool following;

        public void StartCam() => following = true;

        void LateUpdate()
        {
            if (following && target != null) transform.position = target.position + target.rotation * offset;
        }
    }
}
