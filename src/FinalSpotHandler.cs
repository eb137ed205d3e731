/*
 * Ends the level at this spot. The first Player to enter loses HeroCtrl control, and 2 s later
 * LevelCompleteHandler is raised and the second child's SkinnedMeshRenderer is hidden.
 */
using UnityEngine;
using System.Collections;

public class FinalSpotHandler : MonoBehaviour {
    public delegate void LevelComplete();
    public static event LevelComplete LevelCompleteHandler;
    bool once;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player") && !once)
        {
            once = true;
            // The player object must carry a HeroCtrl component.
            other.gameObject.GetComponent<HeroCtrl>().enabled = false;
            StartCoroutine(CompleteLevel());
        }
    }

    IEnumerator CompleteLevel()
    {
        yield return new WaitForSeconds(2f);
        if (LevelCompleteHandler != null)
        {
            LevelCompleteHandler();
        }
        this.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false;
    }
}
