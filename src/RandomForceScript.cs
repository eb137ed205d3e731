using UnityEngine;

public class RandomForceScript : MonoBehaviour
{
    public Rigidbody rb;

    // Update is called once per frame
    void Update()
    {
        // Force is added every frame, so the push along the forward axis keeps building.
        rb.AddForce(transform.forward * 100);
    }
}
