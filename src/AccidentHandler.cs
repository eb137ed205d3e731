/*
 * Runs a timed crash cut scene each time the object is enabled. The slow car starts along its
 * spline, and the crash sound plays just ahead of the hit effect. The scene is then swapped for
 * its aftermath objects, and ShowLevelObjective is raised for any listeners.
 */
using RVP;
using UnityEngine;
using System.Collections;
using SWS;

public class AccidentHandler : MonoBehaviour {
    public GameObject fastCar;
    public GameObject slowCar;
    public GameObject hitParticle;
    public GameObject dyingPerson;
    public GameObject damagedCar;
    public GameObject cutSceneCam;
    public GameObject dummySpot;
    public float timeDelay;
    public float timeOfHit;

    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;
    void OnEnable()
    {
        StartCoroutine(startSlowCar());
    }

	IEnumerator startSlowCar()
	{
        SoundManager.instance.SetCarEngineSound(true);
        yield return new WaitForSeconds(timeDelay);
		slowCar.GetComponent<splineMove> ().StartMove ();
        // Subtracting 0.5 starts the crash sound half a second before the hit effect: with
        // timeOfHit 3, the sound plays 2.5 s and the particles 3 s after the car starts.
        yield return new WaitForSeconds(timeOfHit - 0.5f);
        SoundManager.instance.SetCarEngineSound(false);
        SoundManager.instance.PlayCarCrashSound();
        yield return new WaitForSeconds(0.5f);
        hitParticle.SetActive(true);
        yield return new WaitForSeconds(1f);
        cutSceneCam.SetActive(false);
        damagedCar.SetActive(true);
        fastCar.SetActive(false);
        slowCar.SetActive(false);
        dyingPerson.SetActive(true);
        hitParticle.SetActive(false);
        dummySpot.SetActive(true);
        if (ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }

    }



}
