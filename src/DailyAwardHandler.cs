/*
 * Runs the daily award dialogue. Claiming plays the reward sound, adds 50 to the saved coin count
 * (starting from 0 if none is saved) and hides the dialogue; the other methods only play sounds.
 */
using UnityEngine;
public class DailyAwardHandler : MonoBehaviour {

    public void ClaimAwardClicked()
    {
        SoundManager.instance.PlayClaimRewardSound();
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0)+50);
        this.gameObject.SetActive(false);
    }

    public void playStampSound()
    {
        SoundManager.instance.PlayStampSound();
    }
    public void playScrollSound()
    {
        SoundManager.instance.PlayScrollSound();
    }
}
