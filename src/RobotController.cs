/*
 * Plays the robot's walk, run and idle animations by cross-fading named clips on the child robot's
 * Animation component. It also keeps an isWalkingSound flag: Walking sets the flag and clears it
 * again after one second, while Idle stops that timer and clears the flag.
 */
using System.Collections;
using UnityEngine;

public class RobotController : MonoBehaviour
{
    public delegate void SetCar(int i);

    public delegate void SetRobot(int i);

    public delegate void TOCar(int i);

    public delegate float TOCarLength();

    public delegate void TORobot(int i);

    public delegate float TORobotLength();

    public GameObject TransformerRobot;

    private Animation mAnimation;
    public GameObject childRobot;
    public static TOCar toCar;

    public static TOCarLength toCarLength;
    public static TORobot toRobot;

    public static TORobotLength toRobotLength;
    public static SetCar setCar;
    public static SetRobot setRobot;

    public bool isWalkingSound;

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void Start()
    {
        // The component is cached here, so the animation methods must not run before Start.
        mAnimation = childRobot.GetComponent<Animation>();
    }


    public void Walking()
    {
        if (!isWalkingSound)
        {
            isWalkingSound = true;
            // The coroutine is started by name so that Idle can stop it with StopCoroutine using
            // the same name.
            StartCoroutine("SoundWait");
        }

        mAnimation.CrossFade("walking");
    }

    public void Running()
    {
        // Running starts no timer, so the flag stays set until Idle or a timer from an earlier
        // Walking call clears it.
        if (!isWalkingSound)
        {
            isWalkingSound = true;
        }

        mAnimation.CrossFade("running");
    }

    public void Idle()
    {
        StopCoroutine("SoundWait");
        isWalkingSound = false;
        mAnimation.CrossFade("idle");
    }

    private IEnumerator SoundWait()
    {
        yield return new WaitForSeconds(1);
        isWalkingSound = false;
    }

    private IEnumerator IdleState(AnimationClip clip)
    {
        // Waits for the clip's full length before switching to idle.
        yield return new WaitForSeconds(clip.length);
        Idle();
    }
}
