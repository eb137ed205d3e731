/*
 * Plays the cut scene of a car striking a pedestrian. The traffic car is hidden in Awake. Start
 * then walks the person along a spline for walkingDelay plus hitDelay seconds, stops them, plays
 * the stumble and ouch, and halts the wheel animations. Six seconds later it switches the
 * cut-scene actors to the injured person and the pickup spot, raises ShowLevelObjective and brings
 * the traffic car back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PersonHitHandler : MonoBehaviour
{
    public GameObject walkingPerson;
    public GameObject pickingSpot;
    public GameObject cutSceneCam;
    public Animation[] wheelAnims;
    public float hitDelay;
    public float walkingDelay;
    Animator walk;
    SWS.splineMove walkingPersonMovement;
    public GameObject realInjuredPerson;

    public delegate void ShowObjective();
    public static event ShowObjective ShowLevelObjective;

    public GameObject trafficCar;
    void Awake()
    {
        trafficCar.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
        walkingPersonMovement = walkingPerson.GetComponent<SWS.splineMove>();
        walk = walkingPerson.GetComponent<Animator>();
        // The components are cached first because the coroutine uses them after its first wait.
        StartCoroutine(PersonHit());
        
    }

    IEnumerator PersonHit()
    {
        yield return new WaitForSeconds(walkingDelay);
        walkingPersonMovement.StartMove();
        yield return new WaitForSeconds(hitDelay);
        walkingPersonMovement.Stop();
         SoundManager.instance.PlayOuchSound();
        
        walk.SetBool("Stumble", true);	
		for (int i = 0; i < wheelAnims.Length; i++)
		{
			wheelAnims[i].Stop();
		}
        yield return new WaitForSeconds(6);
        cutSceneCam.SetActive(false);
        pickingSpot.SetActive(true);
        realInjuredPerson.SetActive(true);
        walkingPerson.SetActive(false);

        if(ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }

        trafficCar.SetActive(true);

    }
}
