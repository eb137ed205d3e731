/*
 * Handles the rocket-fire press from GpUiManager. It disables the rocket button through
 * SetRocketButton(false), spawns a rocket, and re-enables the button after 10 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LauncherMechanics_Handler : MonoBehaviour {

    public delegate void SetRocketFireButton(bool check);
    public static event SetRocketFireButton SetRocketButton;
    public GameObject rocketSpawn_Point;
    public GameObject rocket;

    void OnEnable()
    {
        GpUiManager.OnRocketFirePressed += rocketLauncher_Clicked;
    }

    void OnDisable()
    {
        GpUiManager.OnRocketFirePressed -= rocketLauncher_Clicked;
    }

    /// <summary>
    /// Nothing here filters repeated presses. Each call starts its own 10-second re-enable timer,
    /// while GpUiManager makes the button non-interactable on the false call.
    /// </summary>
    public void rocketLauncher_Clicked()
    {
        if (SetRocketButton != null)
        {
            SetRocketButton(false);
        }
        StartCoroutine(activeRocketButton());
        StartCoroutine(delayedRocketFire());
    }

    IEnumerator activeRocketButton()
    {
        yield return new WaitForSeconds(10f);
        if(SetRocketButton != null)
        {
            SetRocketButton(true);
        }
    }

    /// <summary>
    /// The zero-second wait moves the spawn to a later frame. The rocket is placed at the spawn
    /// point but keeps the prefab's rotation, not the spawn point's.
    /// </summary>
    IEnumerator delayedRocketFire()
    {
        SoundManager.instance.SetRocketFiredSound(true);
        yield return new WaitForSeconds(0f);
        Instantiate(rocket, rocketSpawn_Point.transform.position, rocket.transform.rotation);
    }

}
