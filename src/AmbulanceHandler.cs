/*
 * Plays the ambulance breakdown cut scene once, from Start. After 5 s the ignition-failure sound
 * is switched on while the spline mover stutters and then stops. Three seconds later the moving
 * ambulance is swapped for a static dummy, the patient, driver and picking spot appear, and
 * ShowLevelObjective is raised.
 */
using UnityEngine;
using System.Collections;
using SWS;

public class AmbulanceHandler : MonoBehaviour {
    public GameObject patient;
    public GameObject ambulanceDriver;
    public GameObject cutSceneCam;
    public GameObject pickingSpot;
    public splineMove ambulance;
    public GameObject dummyAmbulance;

    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;

    void Start () {
        StartCoroutine(StartAmbulanceScene());
    }
	
    IEnumerator StartAmbulanceScene()
    {
        yield return new WaitForSeconds(5f);
        SoundManager.instance.SetIgnitionFailureSound(true);
        // Two short pauses, separated by 0.4 s waits, make the stutter before Stop halts the
        // mover.
        ambulance.Pause(0.2f);
        yield return new WaitForSeconds(0.4f);
        ambulance.Pause(0.2f);
        yield return new WaitForSeconds(0.4f);
        ambulance.Stop();
        SoundManager.instance.SetIgnitionFailureSound(false);
        yield return new WaitForSeconds(3f);
        cutSceneCam.SetActive(false);
        patient.SetActive(true);
        ambulanceDriver.SetActive(true);
        pickingSpot.SetActive(true);
        dummyAmbulance.SetActive(true);
        ambulance.gameObject.SetActive(false);
        if (ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }
    }

}
