/*
 * Switches between two cut-scene objects. After delay seconds, cutscen1 is hidden and the fade
 * effect shows for 0.3 s. Then cutscen2 appears, and this object turns itself off 10 s later.
 */
using UnityEngine;
using System.Collections;

public class CutScene1 : MonoBehaviour {

    public float delay;
    public GameObject cutscen1, cutscen2;
    public GameObject fadeEffect;

    void Start () {
        StartCoroutine(particlesActive());
    }
    IEnumerator particlesActive()
    {
        yield return new WaitForSeconds(delay);
        cutscen1.SetActive(false);
        fadeEffect.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        fadeEffect.SetActive(false);
        cutscen2.SetActive(true);
        yield return new WaitForSeconds(10f);
        this.gameObject.SetActive(false);

    }
}
