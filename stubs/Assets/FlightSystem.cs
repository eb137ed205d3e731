// Replaces the flight asset's controller: flies forward at Speed units a second.
using UnityEngine;

public class FlightSystem : MonoBehaviour
{
    public float Speed = 20;

    void Update()
    {
        transform.position = transform.position + transform.forward * (Speed * Time.deltaTime);
    }
}
