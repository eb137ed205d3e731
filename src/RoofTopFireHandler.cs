/*
 * Runs the intro of a rooftop fire level. After delay seconds the cutscene camera and the dummy
 * ambulance and fire car are turned off. The real vehicles, characters and picking point are then
 * turned on, and ShowLevelObjective is raised if anything subscribes.
 */
using System.Collections;
using UnityEngine;

public class RoofTopFireHandler : MonoBehaviour
{
    public delegate void ShowObjective();

    public GameObject pickingPoint;
    public GameObject cutSceneCam;
    public GameObject dummyAmbulance;
    public GameObject dummyFireCar;
    public GameObject realAmbulance;
    public GameObject realFireCar;
    public GameObject characters;
    public float delay;

    public static event ShowObjective ShowLevelObjective;

    private void Start()
    {
        StartCoroutine(BuildingOnFire());
    }

    private IEnumerator BuildingOnFire()
    {
        yield return new WaitForSeconds(delay);
        cutSceneCam.SetActive(false);
        dummyAmbulance.SetActive(false);
        dummyFireCar.SetActive(false);
        characters.SetActive(true);
        realAmbulance.SetActive(true);
        realFireCar.SetActive(true);
        pickingPoint.SetActive(true);
        if (ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }
    }
}
