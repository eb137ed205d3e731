/*
 * While the jet stays in a trigger tagged conversion in levels 1, 4, 6, 7 or 9, flight speed is
 * set to 5 and the ground-car button is shown. Leaving the trigger sets the speed to 20 and hides
 * the button. In other levels it does nothing.
 */
using UnityEngine;

public class JetToRobotConversionTriger : MonoBehaviour {

	public FlightSystem FlightSystemhandler;
    public GameObject groundcarbutton;
    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay runs on every physics step of the overlap, so Speed is reassigned each
        // time. The activeInHierarchy check skips showing a button that is already visible.
        if(GameConstants.currentLevel==1|| GameConstants.currentLevel==4|| GameConstants.currentLevel == 6|| GameConstants.currentLevel == 7|| GameConstants.currentLevel == 9)
        {
            if (other.gameObject.tag == "conversion")
            {
                FlightSystemhandler.Speed = 5;
                if(groundcarbutton.activeInHierarchy== false)
                {
                    groundcarbutton.SetActive(true);
                }
            }
        }
        
	}
    private void OnTriggerExit(Collider other)
    {
        if (GameConstants.currentLevel == 1 || GameConstants.currentLevel == 4 || GameConstants.currentLevel == 6 || GameConstants.currentLevel == 7 || GameConstants.currentLevel == 9)
        {
            if (other.gameObject.tag == "conversion")
            {
                // Exit always sets 20, whatever the speed was before entering.
                FlightSystemhandler.Speed = 20;
                groundcarbutton.SetActive(false);
            }
        }
    }
}
