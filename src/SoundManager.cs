using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects. Each looping sound has its own AudioSource that a
/// Set...(bool) call starts or stops; the one-off sounds share the effects source.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public AudioSource mainMenuMusic, selectionScreenMusic, gpMusic, warningBeep, miniGunFire, carEngine, ignitionFailure;
    public AudioSource effects;
    public AudioClip buttonClick, levelComplete, coin, robotDeath, levelFail, stamp, claimReward, scroll, dialogueBox,
        blast, carCrash, ouch, rocketFired;

    /// <summary>
    /// Set by GpUiManager when the level ends; while either is set the weapon and engine sounds
    /// don't start.
    /// </summary>
    public bool levelCompleted;
    public bool playerDied;
    /// <summary>
    /// Set after the rocket sound plays; GpUiManager clears it when the launcher is ready again.
    /// </summary>
    public bool playRocketSoundOnce;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        GpUiManager.ShowWarning += StartWarning;
        GpUiManager.CancelWarning += StopWarning;
    }

    void OnDisable()
    {
        GpUiManager.ShowWarning -= StartWarning;
        GpUiManager.CancelWarning -= StopWarning;
    }

    void StartWarning()
    {
        if (!GameConstants.isShowingWarning)
        {
            GameConstants.isShowingWarning = true;
            PlayWarningBeepSound(true);
        }
    }

    void StopWarning()
    {
        GameConstants.isShowingWarning = false;
        PlayWarningBeepSound(false);
    }

    /// <summary>
    /// Starts a looping source unless it already plays, so a call on every frame keeps one sound.
    /// </summary>
    void SetLoop(AudioSource source, bool check)
    {
        if (check && !source.isPlaying)
        {
            source.Play();
        }
        else if (!check)
        {
            source.Stop();
        }
    }

    bool LevelEnded()
    {
        return levelCompleted || playerDied;
    }

    public void SetMainMenuMusic(bool check)
    {
        SetLoop(mainMenuMusic, check);
    }

    public void SetSelectionScreenMusic(bool check)
    {
        SetLoop(selectionScreenMusic, check);
    }

    public void SetGp(bool check)
    {
        SetLoop(gpMusic, check);
    }

    public void PlayWarningBeepSound(bool check)
    {
        SetLoop(warningBeep, check);
    }

    public void SetMiniGunFiredSound(bool check)
    {
        SetLoop(miniGunFire, check && !LevelEnded());
    }

    public void SetCarEngineSound(bool check)
    {
        SetLoop(carEngine, check && !LevelEnded());
    }

    public void SetIgnitionFailureSound(bool check)
    {
        SetLoop(ignitionFailure, check);
    }

    public void SetRocketFiredSound(bool check)
    {
        if (check && !playRocketSoundOnce && !LevelEnded())
        {
            playRocketSoundOnce = true;
            effects.PlayOneShot(rocketFired);
        }
    }

    public void PlayButtonClickSound()
    {
        effects.PlayOneShot(buttonClick);
    }

    public void PlayLevelCompleteSound()
    {
        effects.PlayOneShot(levelComplete);
    }

    public void PlaycoinSound()
    {
        effects.PlayOneShot(coin);
    }

    public void PlayRobotDeathSound()
    {
        effects.PlayOneShot(robotDeath);
    }

    public void PlayLevelFailSound()
    {
        effects.PlayOneShot(levelFail);
    }

    public void PlayStampSound()
    {
        effects.PlayOneShot(stamp);
    }

    public void PlayClaimRewardSound()
    {
        effects.PlayOneShot(claimReward);
    }

    public void PlayScrollSound()
    {
        effects.PlayOneShot(scroll);
    }

    public void PlayDialogueBoxSound()
    {
        effects.PlayOneShot(dialogueBox);
    }

    public void PlayBlastSound()
    {
        effects.PlayOneShot(blast);
    }

    public void PlayCarCrashSound()
    {
        effects.PlayOneShot(carCrash);
    }

    public void PlayOuchSound()
    {
        effects.PlayOneShot(ouch);
    }
}
