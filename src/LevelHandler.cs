/*
 * Sets up the level given by GameConstants.currentLevel when this object is enabled. It takes the
 * child at that index as the level's LevelModel and broadcasts the model's data through static
 * events in a fixed order. First, in the next frames, weapons are shown, the level is activated
 * and the start position is raised. After one second come the level type and then the pickup point
 * or enemy count. The objective text follows after a delay that depends on the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelHandler : MonoBehaviour
{



    /// <summary>
    /// Set in OnEnable from the child whose index equals the current level, so the child order must
    /// match level numbers.
    /// </summary>
    public LevelModel levelModel;
    public LevelModel robotBattleLevelModel;
    private int currentLevel;
    private bool isShootingLevel;
    private bool isRescueLevel;
    private bool isDualLevel;
    private string objectiveText;
	private Transform startPosition;
	private Transform pickUpPosition;
	private int criminalsToKill;


    public delegate void LevelType(int type);
    public static event LevelType SetLevelType;

    public delegate void LevelObjectiveText(string text);
    public static event LevelObjectiveText SetLevelObjectiveText;

    public delegate void RobotWeapons();
    public static event RobotWeapons ShowWeaponary;

    public delegate void StartPosition(Transform startPoint);
    public static event StartPosition SetStartPosition;

    public delegate void PickingUpPosition(Transform pickPoint);
    public static event PickingUpPosition SetPickUpPosition;

    public delegate void EnemiesToKill(int enemyToKill);
    public static event EnemiesToKill SetEnemiesToKill;

    void OnEnable()
    {
        // Snapshot of the level number. The index and the delay choice below both use it.
        currentLevel = GameConstants.currentLevel;

        // Levels up to TotalLevels log their own number; the robot battles above share one label.
        if (currentLevel <= GameConstants.TotalLevels)
        {
            ConsoliGSSUtills.logScreen(ConsoliAds.Instance.productName + "Level " + currentLevel +" Started.");
        }
        else
        {
            ConsoliGSSUtills.logScreen(ConsoliAds.Instance.productName + " Robots War Level Started. ");
        }

        Debug.Log("current2 " + GameConstants.currentLevel);
        // Throws if currentLevel is not below this transform's child count.
        levelModel = transform.GetChild(currentLevel).GetComponent<LevelModel>();

        startPosition = levelModel.startPosition;
        
        isShootingLevel = levelModel.isShootingLevel;
	    
	    isRescueLevel = levelModel.isRescueLevel;
		
	    isDualLevel = levelModel.isDualLevel;

		objectiveText = levelModel.objectiveText;

		StartCoroutine(AddDelay());

		// Delay before the objective text is raised. Level 0 waits 16s, levels 1, 3 and 5 wait
		// 10s, level 7 waits 15s and every other level waits 2s.
		if (currentLevel == 0)
            Invoke("SetObjectiveText", 16f);
        else if (currentLevel == 1 || currentLevel == 3 || currentLevel == 5)
            Invoke("SetObjectiveText", 10f);
        else if (currentLevel == 7)
            Invoke("SetObjectiveText", 15f);
        else
            Invoke("SetObjectiveText", 2f);


       StartCoroutine(StartGamePlay());
    }

    IEnumerator StartGamePlay()
    {
        // WaitForSeconds(0) still yields, so SetGame begins on a later frame than OnEnable.
        yield return new WaitForSeconds(0f);
        StartCoroutine(SetGame());
    }

    IEnumerator AddDelay()
    {
        yield return new WaitForSeconds(1f);

        // Each true flag raises the event on its own, in the order 1, 2, 3, so a model with more
        // than one flag set sends more than one type.
        if (SetLevelType != null)
        {
            if (isShootingLevel == true)
				SetLevelType(1);
			
            if (isRescueLevel == true)
				SetLevelType(2);

            if (isDualLevel == true)
                SetLevelType(3);
        }

        // Levels above TotalLevels, which the log above labels robot battles, get no pickup point
        // or enemy count.
        if (GameConstants.currentLevel <= GameConstants.TotalLevels)
            SetPickingPosition();
    }

    void SetPickingPosition()
    {
        // Rescue takes precedence. A rescue level sends only its pickup point, even when the
        // shooting or dual flags are also set.
        if (isRescueLevel == true)
        {
			pickUpPosition = levelModel.pickingPosition;

            if (SetPickUpPosition != null)
                SetPickUpPosition(pickUpPosition);
		}
		else if (isShootingLevel == true || isDualLevel == true)
        {
            criminalsToKill = levelModel.criminalCount;

            // A dual level sends its pickup point before the enemy count.
            if (isDualLevel == true)
            {
				pickUpPosition = levelModel.pickingPosition;

                if (SetPickUpPosition != null)
                    SetPickUpPosition(pickUpPosition);
            }

            if (SetEnemiesToKill != null)
                SetEnemiesToKill(criminalsToKill);
		}
	}

    IEnumerator SetGame()
    {
        Debug.Log("SetGame");

        yield return new WaitForSeconds(0f);

        if (isShootingLevel == true || isDualLevel == true)
        {
            if(ShowWeaponary != null)
                ShowWeaponary();
        }

        // Fetches the same child again, then activates it before the spawn position is raised one
        // frame later.
        levelModel = transform.GetChild(currentLevel).GetComponent<LevelModel>();
        levelModel.gameObject.SetActive(true);
        StartCoroutine("spawn");
    }

    public void SetObjectiveText()
    {
        if (SetLevelObjectiveText != null)
        {
            SetLevelObjectiveText(objectiveText);
        }
    }

    void SpawnAtStartPosition()
    {
        if (SetStartPosition != null)
            SetStartPosition(startPosition);
    }

    IEnumerator spawn()
    {
        yield return new WaitForSeconds(0f);
        SpawnAtStartPosition();
    }
}
