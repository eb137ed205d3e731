/*
 * On the first Player collider to enter the trigger, hides the SkinnedMeshRenderer on the second
 * child, turns off the map marker and raises OnDropingPosition. The once flag blocks any repeat.
 */
using UnityEngine;

public class DropPerson : MonoBehaviour {

    public delegate void DropThePerson();
    public static event DropThePerson OnDropingPosition;
    public GameObject mapPoint;
    bool once;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player") && !once)
        {
            once = true;
            transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false;
            mapPoint.SetActive(false);
            if (OnDropingPosition != null)
            {
                OnDropingPosition();
            }
        }
    }

}
