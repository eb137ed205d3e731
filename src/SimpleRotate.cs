using UnityEngine;

public class SimpleRotate : MonoBehaviour
{
    public int speed = 50;

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // speed is in degrees per second around Y. At 50, a full turn takes 7.2 seconds.
        transform.Rotate(0, Time.deltaTime * speed, 0);
    }
}
