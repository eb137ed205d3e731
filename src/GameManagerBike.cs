/*
 * Swaps the player between robot and bike forms. RobotToBikeFun hides the robot model, plays the
 * RobotToBike clip on TransformerRobo at 1.5x speed and moves vehicle[0] onto that model's
 * transform. After 2 s it brings up the bike, its camera and its UI, then shows the robot button a
 * second later. BikeToRobotFun runs the reverse and places Robot where the bike stands. RobotPos
 * and BikePos hold live Transform references, not copied poses.
 */
using UnityEngine;
using System.Collections;
using RVP;
using UnityEngine.UI;

public class GameManagerBike: MonoBehaviour
{
	public GameObject[] vehicle;
	public GameObject[] GpButtons;
	public GameObject RoboData, Robot, RobotCam;
	Animation Anim;
	public GameObject TransformerRobo, BikeButton, RobotButton, PauseButton, TimeBar, BikeCanvas;
	public int currentLevel;
	public GameObject BikeCamera;
	private BikeControl Bike;
	public BikeCamera bikeCam;
	public Transform RobotPos, BikePos;
	public GameObject HintText; 
	public GameObject stunts;


	void Start ()
	{

		Anim = TransformerRobo.GetComponent<Animation> ();

	}
	

	public void RobotToBikeFun ()
	{
		Robot.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		TransformerRobo.SetActive (true);
		Anim ["RobotToBike"].speed = 1.5f;
		Anim.Play ("RobotToBike");
		RobotPos = TransformerRobo.transform;
		StartCoroutine (ToBike ());
	}

	IEnumerator ToBike ()
	{

		BikePosition ();
		BikeButton.SetActive (false);

		// This nested child of RobotCam, reached by child indices 1, 0, 0, is hidden while on the
		// bike and shown again by ToRobot, so the camera hierarchy must keep that shape.
		RobotCam.gameObject.transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (2f);
		RobotCam.SetActive (false);
	
		TransformerRobo.SetActive (false);
		BikeCanvas.SetActive (true);
		PauseButton.SetActive (true);

		TimeBar.SetActive (true);
		vehicle[0].SetActive (true);
		BikeCamera.SetActive (true);
		bikeCam.target = vehicle [0].transform;
		bikeCam.StartCam ();

		yield return new WaitForSeconds (1f);
		RobotButton.SetActive (true);
	}

	public void BikePosition ()
	{

		vehicle [0].gameObject.transform.position = RobotPos.position;
		vehicle [0].gameObject.transform.eulerAngles = RobotPos.eulerAngles;

	}

	public void BikeToRobotFun ()
	{
		// Taken before the bike is deactivated. Its transform still reports the last pose, which
		// RobotPosition copies onto Robot.
		BikePos = vehicle [0].transform;
		Robot.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		vehicle [0].gameObject.SetActive (false);
		BikeCamera.SetActive (false);
		TransformerRobo.SetActive (true);
		RobotCam.SetActive (true);
		ButtonDeactive ();
		HintText.SetActive (false);
		StartCoroutine (ToRobot ());
	}

	IEnumerator ToRobot ()
	{
		RobotPosition ();
		RobotButton.SetActive (false);
		Anim ["BikeToRobot"].speed = 1.5f;
		Anim.Play ("BikeToRobot");

		BikeCanvas.SetActive (false);
		// Waits for the length of the Animation's default clip in seconds, not scaled by the 1.5
		// speed set above.
		yield return new WaitForSeconds (Anim.clip.length);
		TransformerRobo.SetActive (false);
		Robot.gameObject.transform.GetChild (0).gameObject.SetActive (true);
		ButtonActive ();
		RobotCam.gameObject.transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (true);

		yield return new WaitForSeconds (1f);
		BikeButton.SetActive (true);
		PauseButton.SetActive (true);
		TimeBar.SetActive (true);
	}

	public void RobotPosition ()
	{
		Robot.transform.position = BikePos.position;
		Robot.transform.eulerAngles = BikePos.eulerAngles;
	}



	public void ButtonActive ()
	{

		for (int i = 0; i < GpButtons.Length; i++) {
			GpButtons [i].SetActive (true);
		}
	}

	public void ButtonDeactive ()
	{

		for (int i = 0; i <GpButtons.Length; i++) {
			GpButtons [i].SetActive (false);
		}
	}

	public void StuntsHide(){
		
		stunts.SetActive (false);
	}
}
