/*
 * Runs the gameplay HUD in both directions. Button presses go out as static events that gameplay
 * scripts subscribe to, and OnEnable subscribes to events from the level, hero, launcher and
 * finish-spot scripts so it can show dialogues, update bars and toggle controls. Update drains the
 * level timer and fills or drains the stamina bar, depending on the flag set through SetFlying; an
 * empty timer fails the level and empty stamina raises StopRobotFlying. The isGamePaused flag is
 * true until ShowControls clears it, and it gates both bars and the death branch of
 * UpdateHealthBar. The complete and fail paths share the GameConstants.levelComplete and
 * levelFailed guards, so only the first of them to be called runs its body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class GpUiManager : MonoBehaviour
{
    public delegate void JoyStickManager();
    public static event JoyStickManager DisableJoyStick;

    public delegate void FlyPressed();
    public static event FlyPressed OnFlyPressed;
    public delegate void RobotDied();
    public static event RobotDied OnRobotDied;
    public delegate void FirePressed(bool check);
    public static event FirePressed OnFirePressed;
    public delegate void EquipWeaponPressed();
    public static event EquipWeaponPressed OnEquipWeaponPressed;
    public delegate void RocketFirePressed();
    public static event RocketFirePressed OnRocketFirePressed;
    public delegate void PickUpPressed();
    public static event PickUpPressed OnPickUpPressed;
    /// <summary>
    /// Written only by SetLevelType, for level type codes 1, 2 and 3.
    /// </summary>
    bool isShootingLevel;
    bool isRescueLevel;
    bool isDualLevel;
    bool inPickingPosition;
    public delegate void StopFlying();
    public static event StopFlying StopRobotFlying;
    public delegate void LowHealthWarning();
    public static event LowHealthWarning ShowWarning;
    public delegate void HealthMaintained();
    public static event HealthMaintained CancelWarning;
    public Button rocketLauncherButton;
    public GameObject[] commonControls;
    public GameObject[] shootingControls;
    public GameObject[] rescueControls;
    public GameObject map;
    /// <summary>
    /// All three are Image fill amounts from 0 to 1: the timer only falls, stamina moves both ways,
    /// and health is copied from the normalized value the hero reports.
    /// </summary>
    public Image healthBarFiller, timerFiller, staminaFiller;
    public Text criminalCount;
    public GameObject objectiveDialogue, levelCompleteDialogue, gameCompleteDialogue, pauseDialogue, levelFailDialogue,
        realLoading, dummyLoading, tutorialEndDialogue, watchVideoToUnlock;

    public RectTransform joyStickPosition, joystickBase;
    public GameObject jetmap;
    bool isFlying;

    public delegate void SwitchToRobotMode();
    public static event SwitchToRobotMode OnSwitchToRobotMode;

    public delegate void SwitchTojetMode();
    public static event SwitchTojetMode OnSwitchTojetMode;

    public delegate void FlyingCarMode();
    public static event FlyingCarMode OnFlyingCarMode;

    public delegate void GroundCarMode();
    public static event GroundCarMode OnGroundCarMode;
#region Coin
    public GameObject coinField;
   public  GameObject coinField2;
   public Text coinText;
    public Text coinText2;
 
   /// <summary>
   /// Rates are in fill units per second and are multiplied by Time.deltaTime. For example, a
   /// timeDecreaseAmount of 0.005 empties a full timer in 200 seconds of unpaused play.
   /// </summary>
   public float timeDecreaseAmount, staminaIncreaseAmount, staminaDecreaseAmount;
    bool once;
    public GameObject GlowImage;

    public GameObject doubleHealthButton;
    public GameObject doubleTimeButton;
    public GameObject[] reasonsOfLevelFail;

    #endregion
    /// <summary>
    /// Copied from GameConstants.currentLevel in OnEnable, then used for the timer gate, analytics
    /// names and level unlocking.
    /// </summary>
    int levelNumber;
    bool ratesHalved;
    public GameObject jetCanvas;
    public GameObject robotCanvas;
    public GameObject rccCanvas;
    /// <summary>
    /// The halvings stack: from level 14 on, with the double time purchase, the timer drains at a
    /// quarter speed, so 0.01 per second becomes 0.0025. The serialized fields themselves are
    /// changed, so this is done on the first enable only.
    /// </summary>
    private void OnEnable()
    {
        levelNumber = GameConstants.currentLevel;
        if (levelNumber >= 14 && !ratesHalved)
        {
            timeDecreaseAmount = timeDecreaseAmount / 2;
        }
        if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime, 0) == 1 && !ratesHalved)
        {
            timeDecreaseAmount = timeDecreaseAmount / 2;
        }
        if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleStamina, 0) == 1 && !ratesHalved)
        {
            staminaDecreaseAmount = staminaDecreaseAmount / 2;
        }
        ratesHalved = true;
        // Clearing both flags reopens the guards in ShowLevelCompleteDialogue and
        // ShowLevelFailDialogue for this run of the level.
        GameConstants.levelFailed = false;
        GameConstants.levelComplete = false;
        // Each subscription is removed in OnDisable. Without that, the static events would gain
        // another handler on every enable and would keep calling into a disabled object.
        LevelHandler.SetLevelType += SetLevelType;
        LevelHandler.SetLevelObjectiveText += ShowObjectiveDialogue;
        ObjectiveDialogueHandler.ShowControls += ShowControls;
        PauseHandler.ShowGameControls += ShowControls;
        HeroControllerExtension.NormalizedHealthLeft += UpdateHealthBar;
        HeroControllerExtension.HasPickedUpPerson += HasPickedUp;
        LauncherMechanics_Handler.SetRocketButton += setRocketLauncherButton;
        FinalSpotHandler.LevelCompleteHandler += ShowLevelCompleteDialogue;
    }

    private void OnDisable()
    {
        LevelHandler.SetLevelType -= SetLevelType;
        LevelHandler.SetLevelObjectiveText -= ShowObjectiveDialogue;
        ObjectiveDialogueHandler.ShowControls -= ShowControls;
        PauseHandler.ShowGameControls -= ShowControls;
        HeroControllerExtension.NormalizedHealthLeft -= UpdateHealthBar;
        HeroControllerExtension.HasPickedUpPerson -= HasPickedUp;
        LauncherMechanics_Handler.SetRocketButton -= setRocketLauncherButton;
        FinalSpotHandler.LevelCompleteHandler -= ShowLevelCompleteDialogue;
    }

    /// <summary>
    /// Shows the real loading panel for seven seconds of scaled time, then hides it.
    /// </summary>
    IEnumerator ShowRealLoading()
    {
        realLoading.SetActive(true);
        yield return new WaitForSeconds(7f);
        realLoading.SetActive(false);
    }

    private void Update()
    {
        if (!isGamePaused)
        {
            // Levels numbered above GameConstants.TotalLevels get no timer at all.
            if (levelNumber <= GameConstants.TotalLevels)
            {
                timerFiller.fillAmount -= timeDecreaseAmount * Time.deltaTime;
                // Once the fill reaches zero it is clamped, and the game is paused so this branch
                // fires only once. Reason 0 marks a timeout: ShowReason uses it as an index into
                // reasonsOfLevelFail, and ShowInApp uses it to offer double time.
                if (timerFiller.fillAmount <= 0)
                {
                    timerFiller.fillAmount = 0f;
                    isGamePaused = true;
                    GameConstants.reasonOfFailure = 0;
                    ShowLevelFailDialogue();
                }
            }
        }
        if (!isFlying)
        {
            if (!isGamePaused)
            {
                // Near the top the bar snaps to full. For example, 0.995 becomes 1, while 0.5 with
                // a rate of 0.1 and a 0.02 s frame becomes 0.502.
                if (staminaFiller.fillAmount >= 0.99f)
                {
                    staminaFiller.fillAmount = 1f;
                }
                else
                {
                    staminaFiller.fillAmount += staminaIncreaseAmount * Time.deltaTime;
                }
            }
        }

        // The two blocks are checked in order. When stamina runs out, this block clears isFlying
        // after the refill block has already been skipped, so refilling starts on the next frame.
        if (isFlying)
        {
            if (!isGamePaused)
            {
                staminaFiller.fillAmount -= staminaDecreaseAmount * Time.deltaTime;
                if (staminaFiller.fillAmount <= 0)
                {
                    staminaFiller.fillAmount = 0f;
                    // Clearing isFlying here stops the drain even before anyone calls
                    // SetFlying(false). StopRobotFlying tells its subscribers that flight must
                    // end.
                    isFlying = false;
                    if (StopRobotFlying != null)
                    {
                        StopRobotFlying();
                    }

                }
            }
        }
    }

    /// <summary>
    /// The button's overlay child is reset to empty and refilled only when the state actually
    /// changes from interactable to not. Any other call, unlocking included, takes the else
    /// branch instead.
    /// </summary>
    public void setRocketLauncherButton(bool check)
    {
        if (rocketLauncherButton.interactable.Equals(!check) && !check)
        {
            // Starting the coroutine by name is what allows the else branch to stop it.
            StartCoroutine("fillNow");
            // Child 0 of the button is a cooldown overlay whose Image fill is restarted from 0.
            rocketLauncherButton.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        }
        else
        {
            rocketLauncherButton.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            // fillNow is started by name, so the string overload stops it.
            StopCoroutine("fillNow");
        }
        // Assigned after the branch, because the branch compares check against the previous
        // interactable value.
        rocketLauncherButton.interactable = check;
        if (check)
        {
            SoundManager.instance.playRocketSoundOnce = false;
        }
    }

    /// <summary>
    /// These press methods each forward to their static event. The null check skips the call when
    /// nothing has subscribed, and fireButtonPressed passes its bool through unchanged.
    /// </summary>
    public void flyButtonPressed()
    {
        if (OnFlyPressed != null)
        {
            OnFlyPressed();
        }
    }

    public void fireButtonPressed(bool check)
    {
        if (OnFirePressed != null)
        {
            OnFirePressed(check);
        }
    }

    public void equipWeaponButtonPressed()
    {
        if (OnEquipWeaponPressed != null)
        {
            OnEquipWeaponPressed();
           
        }
    }

    public void rocketFireButtonPressed()
    {
        if (OnRocketFirePressed != null)
        {
            OnRocketFirePressed();
        }
    }

    public void pickUpButtonPressed()
    {
        if (OnPickUpPressed != null)
        {
            OnPickUpPressed();
           
        }
    }

    /// <summary>
    /// Codes 1, 2 and 3 set the shooting, rescue or dual flag. Any other code changes nothing, and
    /// no call clears a flag that an earlier call set.
    /// </summary>
    public void SetLevelType(int type)
    {
        if (type == 1)
        {
            isShootingLevel = true;
        }
        else if (type == 2)
        {
            isRescueLevel = true;
        }
        else if (type == 3)
        {
            isDualLevel = true;
        }
    }
#region Game Handling
    /// <summary>
    /// Starts true, so the timer, stamina and death handling stand still until ShowControls runs.
    /// </summary>
    bool isGamePaused = true;
    /// <summary>
    /// Reached through the ObjectiveDialogueHandler.ShowControls and PauseHandler.ShowGameControls
    /// events. It closes the dialogue it is given and unpauses the HUD.
    /// </summary>
    public void ShowControls(GameObject dialogueReference)
    {
        SoundManager.instance.SetGp(true);
        dialogueReference.SetActive(false);
        isGamePaused = false;
    }

    /// <summary>
    /// Counterpart of ShowControls: pauses the bars and passes false to SoundManager.SetGp.
    /// </summary>
    public void HideControls()
    {
        isGamePaused = true;

        SoundManager.instance.SetGp(false);
    }
#endregion


    /// <summary>
    /// Handler for LevelHandler.SetLevelObjectiveText. It opens the dialogue and hands the text to
    /// that dialogue's ObjectiveDialogueHandler component.
    /// </summary>
    public void ShowObjectiveDialogue(string objectiveText)
    {
        objectiveDialogue.SetActive(true);
        objectiveDialogue.GetComponent<ObjectiveDialogueHandler>().SetObjectiveText(objectiveText);
    }

    public void ManagePickUp()
    {
    }

    public void SwitchRobotModePressed()
    {
        if (OnSwitchToRobotMode != null)
        {
            OnSwitchToRobotMode();
        }
    }

    public void SwitchJetModePressed()
    {
        if (OnSwitchTojetMode != null)
        {
            OnSwitchTojetMode();
        }
    }

    public void FlyingCarPressed()
    {
        if (OnFlyingCarMode != null)
        {
            OnFlyingCarMode();
        }
    }

    public void GroundCarActivePressed()
    {
        if (OnGroundCarMode != null)
        {
            OnGroundCarMode();
        }
    }
    public delegate void JetBoost();
    public static event JetBoost OnBoost;
    public delegate void JetBoostDeactive();
    public static event JetBoostDeactive OnBoostDeactive;
    /// <summary>
    /// OnBoost and OnBoostDeactive are raised separately, one for each press method.
    /// </summary>
    public void JetBoostPressed()
    {
        if (OnBoost != null)
        {
            OnBoost();
        }
    }
    public void JetBoostDactive()
    {
        if (OnBoostDeactive != null)
        {
            OnBoostDeactive();
        }
    }
    /// <summary>
    /// Handler for HeroControllerExtension.HasPickedUpPerson. It needs commonControls to hold at
    /// least three entries.
    /// </summary>
    public void HasPickedUp()
    {
        inPickingPosition = false;
        commonControls[0].SetActive(true);
        commonControls[1].SetActive(true);
        commonControls[2].SetActive(true);
    }

    public void ShowLevelCompleteDialogue()
    {
        // The body runs only if neither guard is set yet, so a second completion call or a
        // completion after a failure does nothing.
        if (!GameConstants.levelFailed && !GameConstants.levelComplete)
        {
            SoundManager.instance.PlayWarningBeepSound(false);
            GameConstants.isShowingWarning = false;
            GameAnalytics.NewDesignEvent("Progression_Normal:Level_" + levelNumber + ":Level_" + levelNumber + "_Completed");
            GameConstants.levelComplete = true;
            // A level is unlocked only when the finished level is the highest unlocked one and
            // more levels remain. With LevelsUnlocked at 5, levelNumber 5 and TotalLevels 15, it
            // becomes 6; replaying level 3 leaves it at 5.
            if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) == levelNumber && PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) < GameConstants.TotalLevels)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, levelNumber + 1);

            }
            // Each completion adds 150 coins, replays included, and the label shows the stored
            // total.
            PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) + 150);
            coinText.text = PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0).ToString();

            SoundManager.instance.levelCompleted = true;
            HideControls();
            ManagePickUp();
            SoundManager.instance.PlayLevelCompleteSound();
            Debug.Log(GameConstants.currentLevel);
            // Current levels below 15 open the level-complete dialogue; level 15 and above open
            // the game-complete dialogue.
            if (GameConstants.currentLevel < 15)
            {
                levelCompleteDialogue.SetActive(true);
            }
            else
            {
                gameCompleteDialogue.SetActive(true);
            }
            jetmap.SetActive(false);
            // The logged number is read after the unlock above, so it can already be the next
            // level.
            ConsoliGSSUtills.logScreen(ConsoliAds.Instance.productName + " => Level " + PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) + " Completed.");

            // Both coroutines run at once: the ad call comes after 1 s and the coin field appears
            // after 2 s.
            StartCoroutine(ShowCoins(true));
            StartCoroutine(CallAd(2));
        }

    }
    /// <summary>
    /// A true value shows coinField and a false value shows coinField2. The coin sound plays 0.3 s
    /// after the field appears.
    /// </summary>
    IEnumerator ShowCoins(bool val)
    {
        yield return new WaitForSeconds(2f);
        if (val)
        {
            coinField.SetActive(true);
        }
        else
        {
            coinField2.SetActive(true);
        }

        yield return new WaitForSeconds(0.3f);
        SoundManager.instance.PlaycoinSound();
    }
    /// <summary>
    /// Waits one second of scaled time, then passes the number to ConsoliGSSUtills.showAd.
    /// </summary>
    IEnumerator CallAd(int adNumber)
    {
        yield return new WaitForSeconds(1f);
        ConsoliGSSUtills.showAd(adNumber);
    }
    public void UpdateEnemyBar(string enemiesKilledSoFar)
    {
        criminalCount.text = enemiesKilledSoFar;
    }

    /// <summary>
    /// healthLeft is a fraction from 0 to 1. Death is handled only while unpaused. Because
    /// HealthLost pauses the HUD, any later zero value falls into the warning branch instead. The
    /// warning and cancel events fire on every call within their range, not only when the value
    /// crosses 0.2. For example, 0.15 shows the glow and raises ShowWarning, while 0.5 hides it and
    /// raises CancelWarning.
    /// </summary>
    public void UpdateHealthBar(float healthLeft)
    {
        if (healthLeft <= 0 && !isGamePaused)
        {
            healthLeft = 0;
            SoundManager.instance.PlayRobotDeathSound();
            GameConstants.reasonOfFailure = 1;
            HealthLost();
        }
        else if (healthLeft <= 0.2f)
        {

            GlowImage.SetActive(true);
            if (ShowWarning != null)
            {
                ShowWarning();
            }
        }
        else if (healthLeft>0.2f)
        {
            GlowImage.SetActive(false);
            if(CancelWarning != null)
            {
                CancelWarning();
            }

        }

        // The bar takes the value after the clamp in the first branch, so a negative value
        // received while unpaused shows as empty.
        healthBarFiller.fillAmount = healthLeft;
    }

    public void ShowLoading()
    {
        SoundManager.instance.SetGp(false);
        dummyLoading.SetActive(true);
    }

    /// <summary>
    /// Does not open the fail dialogue itself. It pauses the HUD and raises OnRobotDied, with
    /// reason 1 already stored by UpdateHealthBar.
    /// </summary>
    void HealthLost()
    {
        SoundManager.instance.PlayWarningBeepSound(false);
        GameConstants.isShowingWarning = false;
        SoundManager.instance.playerDied = true;
		HideControls ();
		ManagePickUp ();
		if (OnRobotDied != null) {
			OnRobotDied ();
		}
    }

    public void ShowLevelFailDialogue()
    {
        // Uses the same guards as the complete path, so only the first ending of a level shows a
        // result.
        if (!GameConstants.levelFailed && !GameConstants.levelComplete)
        {
            SoundManager.instance.PlayWarningBeepSound(false);
            GameConstants.isShowingWarning = false;
            GameConstants.levelFailed = true;
            SoundManager.instance.playerDied = true;

            SoundManager.instance.levelCompleted = true;
            HideControls();
            ManagePickUp();
            SoundManager.instance.PlayLevelFailSound();
            if (levelNumber <= GameConstants.TotalLevels)
            {
                ConsoliGSSUtills.logScreen(ConsoliAds.Instance.productName + " => Level " + (levelNumber + 1) + " Failed.");

            }
            else
            {
                ConsoliGSSUtills.logScreen(ConsoliAds.Instance.productName + " Robots War Level Failed. ");
            }
            // The counter lives in GameConstants and is not reset here, so the event name carries
            // a running total of failures.
            GameConstants.levelFailCount++;
            GameAnalytics.NewDesignEvent("Progression_Normal:Level_" + levelNumber + ":Level_Count_" + GameConstants.levelFailCount + "_Failed");
            // After the guard, the fail dialogue appears at 1 s, the ad call also fires at 1 s,
            // and the reason stamp appears at 2 s.
            StartCoroutine(LevelfailDialogeActive());
            StartCoroutine(ShowReason());

            StartCoroutine(CallAd(2));
        }

    }
    IEnumerator LevelfailDialogeActive() {
        yield return new WaitForSeconds(1f);
        levelFailDialogue.SetActive(true);
        jetmap.SetActive(false);
    }
    IEnumerator ShowReason() {
        yield return new WaitForSeconds(1.5f);
       
        yield return new WaitForSeconds(0.5f);
        // reasonOfFailure is used directly as an index: 0 for the timer and 1 for health in this
        // class.
        reasonsOfLevelFail[GameConstants.reasonOfFailure].SetActive(true);
        ShowInApp();
        yield return new WaitForSeconds(0.3f);
        SoundManager.instance.PlayStampSound();
    }

    /// <summary>
    /// A timeout offers the double-time purchase, and any other reason offers double health. Each
    /// button is shown only when its purchase flag is still 0.
    /// </summary>
    void ShowInApp()
    {
        if (GameConstants.reasonOfFailure == 0)
        {
            if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime, 0) == 0)
            {
                doubleTimeButton.SetActive(true);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleHealth, 0) == 0)
            {
                doubleHealthButton.SetActive(true);
            }
        }
    }

    public void SetGamePaused(bool check)
    {
        isGamePaused = check;
    }

    /// <summary>
    /// Selects between draining stamina (true) and refilling it (false) in Update.
    /// </summary>
    public void SetFlying(bool check)
    {
        isFlying = check;
    }

    public void ShowPauseDialogue()
    {
        GameAnalytics.NewDesignEvent("UI_Navigation:Gameplay_Screen:Pause_BtnClick");
        SoundManager.instance.PlayWarningBeepSound(false);
        jetmap.SetActive(false);
        GameConstants.isShowingWarning = false;
        // The time scale is set near zero rather than to zero. That almost freezes the
        // deltaTime-based bars and scaled WaitForSeconds coroutines. No method in this class
        // restores it.
        Time.timeScale = 0.00001f;
        isGamePaused = true;
        pauseDialogue.SetActive(true);
        ConsoliGSSUtills.showAd(3);
    }
    /// <summary>
    /// After one second, any running startFilling chain is stopped if the overlay has already begun
    /// filling. Then a new chain is started with a step of 0.1.
    /// </summary>
    IEnumerator fillNow()
    {
        yield return new WaitForSeconds(1f);
        if (rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount > 0)
        {
            StopCoroutine("startFilling");
        }
        StartCoroutine("startFilling", 0.1f);
    }
    /// <summary>
    /// Each run waits one second, adds val, and starts itself again. From 0, the overlay moves
    /// through 0.1, 0.2 and so on. The chain ends when the button becomes interactable or when the
    /// fill equals 1.
    /// </summary>
    IEnumerator startFilling(float val)
    {
        yield return new WaitForSeconds(1f);
        if (!rocketLauncherButton.interactable)
        {
            float fillAmount = rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount;
            if (fillAmount == 1)
            {
                rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount = 1;
                rocketLauncherButton.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                StopCoroutine("startFilling");
            }
            else
            {
                rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount += val;
                StartCoroutine("startFilling", 0.1f);
            }
        }
        else
        {
            StopCoroutine("startFilling");
        }
        
    }

    /// <summary>
    /// These six methods each switch one control canvas on or off and log a design event for it.
    /// The rcc canvas is logged under the name BikeControls.
    /// </summary>
    public void JetControlsHide()
    {
        jetCanvas.SetActive(false);
        GameAnalytics.NewDesignEvent("UI_Navigation_Gameplay:JetControls:Disabled");
    }

    public void JetControlsActive()
    {
        jetCanvas.SetActive(true);
        GameAnalytics.NewDesignEvent("UI_Navigation_Gameplay:JetControls:Enabled");
    }

    public void RobotControlsHide()
    {
        robotCanvas.SetActive(false);
        GameAnalytics.NewDesignEvent("UI_Navigation_Gameplay:RobotControls:Disabled");
    }

    public void RobotControlsActive()
    {
        robotCanvas.SetActive(true);
        GameAnalytics.NewDesignEvent("UI_Navigation_Gameplay:RobotControls:Enabled");
    }

    public void RccControlsActive()
    {
        rccCanvas.SetActive(true);
        GameAnalytics.NewDesignEvent("UI_Navigation_Gameplay:BikeControls:Enabled");
    }

    public void RccControlsHide()
    {
        GameAnalytics.NewDesignEvent("UI_Navigation_Gameplay:BikeControls:Disabled");
        rccCanvas.SetActive(false);
    }
}
