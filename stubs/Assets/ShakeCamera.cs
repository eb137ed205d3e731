// Replaces the camera-shake asset: DoShake jolts the camera for a short time while isShakeRunning is set.
using System.Collections;
using UnityEngine;

public class ShakeCamera : MonoBehaviour
{
    public float shakeIntensity;
    public float shakeDuration = 0.2f;
    public bool isShakeRunning;

    public void DoShake() => StartCoroutine(Shake());

    IEnumerator Shake()
    {
        isShakeRunning = true;
        Vector3 rest = transform.localPosition;
        for (float t = 0; t < shakeDuration; t += Time.deltaTime)
        {
            transform.localPosition = rest + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shakeIntensity;
            yield return null;
        }
        transform.localPosition = rest;
        isShakeRunning = false;
    }
}
