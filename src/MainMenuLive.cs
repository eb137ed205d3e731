/*
 * Plays a timed intro sequence on the menu scene. After 4 seconds the ground car and its camera
 * give way to the converter. 1.5 seconds later the flying car and its camera appear. After 3 more
 * seconds the car's roll is zeroed and the enemy spawner runs for 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuLive : MonoBehaviour {

    public GameObject groundcar;
    public GameObject converter;
    public GameObject groundcam;
    public GameObject flyingcarcam;
    public GameObject flyingcar;
    public GameObject enemyspawner;
    void Start()
    {
        StartCoroutine(SceneStart());
    }

    IEnumerator SceneStart()
    {
        yield return new WaitForSeconds(4f);
        groundcar.SetActive(false);
        converter.SetActive(true);
        groundcam.SetActive(false);

        yield return new WaitForSeconds(1.5f);

        converter.SetActive(false);
        flyingcar.SetActive(true);
        flyingcarcam.SetActive(true);
        yield return new WaitForSeconds(3);
        // Zeroes the roll angle and keeps the car's x and y angles.
        flyingcar.transform.localRotation = Quaternion.Euler(flyingcar.transform.eulerAngles.x, flyingcar.transform.eulerAngles.y, 0);
        enemyspawner.SetActive(true);
        yield return new WaitForSeconds(3);
        enemyspawner.SetActive(false);
    }
}
