/*
 * Turns its own GameObject off delay seconds after Start, which ends whatever cut scene it holds.
 */
using UnityEngine;
using System.Collections;

public class CutScene2 : MonoBehaviour {

    public float delay;

    void Start()
    {
        StartCoroutine(particlesActive());
    }
    IEnumerator particlesActive()
    {
        yield return new WaitForSeconds(delay);
        this.gameObject.SetActive(false);

    }

}
