/*
 * Five seconds after Start, shows robotransform and hides jet, swapping one object for the other
 * in a single step.
 */
using UnityEngine;
using System.Collections;

public class CutSceneHandler : MonoBehaviour {
    public GameObject jet, robotransform;
	// Use this for initialization
	void Start () {
        StartCoroutine(cutScene());
	}
    IEnumerator cutScene()
    {
        yield return new WaitForSeconds(5f);
        robotransform.SetActive(true);
        jet.SetActive(false);
    }

}
