/*
 * Swaps between three car objects over time. The animated car replaces the dummy at 3 s, the
 * flying car replaces the animated one at 4.5 s, and the whole cut scene turns off at 7.5 s.
 */
using UnityEngine;
using System.Collections;

public class CutScene5Script : MonoBehaviour {

    public GameObject car_dummy,car_animated,car_flying;
    
	void Start () {
        StartCoroutine(CutsceneActive());
	}

    IEnumerator CutsceneActive()
    {
        yield return new WaitForSeconds(3f);
        car_animated.SetActive(true);
        car_dummy.SetActive(false);

        yield return new WaitForSeconds(1.5f);
        car_flying.SetActive(true);
        car_animated.SetActive(false);

        yield return new WaitForSeconds(3f);

        this.gameObject.SetActive(false);
    }


}
