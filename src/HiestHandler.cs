/*
 * On enable, raises ShowLevelObjective and starts a coroutine. The coroutine hides the cut-scene
 * camera and the dummy criminals and shows the real criminals. In dual levels it also brings in
 * the real officers, and it plays a GotShot animation except in levels 12 and 13.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HiestHandler : MonoBehaviour {

    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;
    public GameObject cutSceneCam;
	public GameObject dummyCriminals;
    public GameObject realCriminals;
	public float delayTime;
    public bool isDualLevel;
    public GameObject dummyOfficers;
    public GameObject realOfficers;
    public GameObject pickingPosition;
    private void OnEnable()
    {
        // The event is raised here and again in the coroutine, so subscribers receive it twice on
        // each enable.
        if(ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }
        realCriminals.SetActive(true);
        StartCoroutine(PoliceStationHandling());
    }
    IEnumerator PoliceStationHandling() {
       
        SetSound(true);
        realCriminals.SetActive(true);
        if (isDualLevel&& GameConstants.currentLevel != 12 && GameConstants.currentLevel != 13)
        {
            OfficerToDie.Play("GotShot");
        }
        // A zero-second wait defers the rest of the coroutine to a later frame.
        yield return new WaitForSeconds(0f);
        cutSceneCam.SetActive(false);
		dummyCriminals.SetActive (false);
        realCriminals.SetActive(true);
        SetSound(false);
        if (ShowLevelObjective != null) {
			ShowLevelObjective ();
		}
        if (isDualLevel) {
            // In level 12 the dummy officers stay active alongside the real ones.
            if (GameConstants.currentLevel != 12)
            {
                dummyOfficers.SetActive(false);
            }
            realOfficers.SetActive(true);
        }
    }

    void SetSound(bool check){
        
    }

    public void ShowPickingPosition(){
        pickingPosition.SetActive(true);
    }

    public Animation OfficerToDie;

}
