using UnityEngine;

/// <summary>
/// The hero's controller: answers the HUD's fly and pick-up buttons, lands when stamina runs
/// out, moves to the level's start point and opens the fail dialogue when the robot dies.
/// Disabled, it answers none of these.
/// </summary>
public class HeroCtrl : MonoBehaviour
{
    public Animator animator;
    /// <summary>
    /// The animator controller for carrying a person, given once the pick-up ends.
    /// </summary>
    public RuntimeAnimatorController carryingController;
    public GpUiManager gpUiManager;
    bool isFlying;

    void OnEnable()
    {
        GpUiManager.OnFlyPressed += FlyPressed;
        GpUiManager.StopRobotFlying += Land;
        GpUiManager.OnPickUpPressed += PickUpPressed;
        GpUiManager.OnRobotDied += RobotDied;
        LevelHandler.SetStartPosition += MoveToStart;
    }

    void OnDisable()
    {
        GpUiManager.OnFlyPressed -= FlyPressed;
        GpUiManager.StopRobotFlying -= Land;
        GpUiManager.OnPickUpPressed -= PickUpPressed;
        GpUiManager.OnRobotDied -= RobotDied;
        LevelHandler.SetStartPosition -= MoveToStart;
    }

    void FlyPressed()
    {
        if (isFlying)
        {
            Land();
        }
        else
        {
            isFlying = true;
            gpUiManager.SetFlying(true);
            GetComponent<HeroControllerExtension>().SetFlyParticles(true);
        }
    }

    void Land()
    {
        isFlying = false;
        gpUiManager.SetFlying(false);
        GetComponent<HeroControllerExtension>().SetFlyParticles(false);
        GetComponent<HeroControllerExtension>().HandleLandingEffect();
    }

    void PickUpPressed()
    {
        SetPickUpAnimValue(true);
    }

    void MoveToStart(Transform startPoint)
    {
        transform.position = startPoint.position;
        transform.rotation = startPoint.rotation;
    }

    void RobotDied()
    {
        gpUiManager.ShowLevelFailDialogue();
    }

    public void SetPickUpAnimValue(bool check)
    {
        animator.SetBool("PickUp", check);
    }

    public void ChangeAnimator()
    {
        animator.runtimeAnimatorController = carryingController;
    }
}
