/*
 * Swaps the player between a robot and a jet when the UI manager raises its mode events. The
 * active vehicle's position is copied onto the other one, the active vehicle and its camera are
 * hidden, and a transition object is shown. After four seconds the other vehicle and its camera
 * appear. The handlers are attached only while the component is enabled.
 */
using System.Collections;
using UnityEngine;

public class PlayerPositionSwitching : MonoBehaviour
{

    public GameObject robot;
    public GameObject jet;
    public GameObject jetcam;
    public GameObject robotcam;
    public GameObject robotToJet;

    public GameObject jetToRobot;


    void Start()
    {
    }

    void OnEnable()
    {
        GpUiManager.OnSwitchTojetMode += ConvertyToJet;
        GpUiManager.OnSwitchToRobotMode += ConvertyToRobot;
    }

    void OnDisable()
    {
        // Removing the handlers here keeps the static events from starting coroutines on a
        // disabled component.
        GpUiManager.OnSwitchTojetMode -= ConvertyToJet;
        GpUiManager.OnSwitchToRobotMode -= ConvertyToRobot;
    }

    public void ConvertyToJet()
    {
        StartCoroutine(TransferRobotToJet());
    }

    public void ConvertyToRobot()
    {
        StartCoroutine(TransferJetToRobot());
    }

    //-----------------------TRANSATION SCRIPTS-------------------------------------------
    public IEnumerator TransferRobotToJet()
    {

        // The position is copied before the robot is hidden, so the jet appears where the robot
        // stood.
        GetCurrentRobotPosition();
        robot.SetActive(false);
        robotcam.SetActive(false);

       
        robotToJet.SetActive(true);
        

        yield return new WaitForSeconds(4);
        jet.SetActive(true);
        jetcam.SetActive(true);
      
    }

    public IEnumerator TransferJetToRobot()
    {
        // This mirrors TransferRobotToJet: the robot is moved to the jet's position before the jet
        // is hidden and the jetToRobot transition is shown.
        GetCurrentJetPosition();

        jet.SetActive(false);
        jetcam.SetActive(false);
        
        jetToRobot.SetActive(true);
        yield return new WaitForSeconds(4);
        robot.SetActive(true);
        robotcam.SetActive(true);

    }


    public void GetCurrentRobotPosition()
    {
        jet.transform.position = robot.transform.position;
    }

    public void GetCurrentJetPosition()
    {
        robot.transform.position = jet.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    }

}
