/*
 * Tracks elapsed time across launches to grant a daily reward. Each Awake adds the gap since the
 * last saved timestamp to a saved running total, and each quit adds the session length and saves
 * the current time. Once the total passes 23 hours, OnClaimReward listeners are called a second
 * later and the total restarts at zero.
 */
using UnityEngine;
using System.Collections;
using System;

public class DailyRewardManager : MonoBehaviour 
{
	public delegate void ClaimReward();

	private DateTime currentDate;
	private DateTime oldDate;

    public static event ClaimReward OnClaimReward;


	void Awake()
	{

        if (PlayerPrefs.GetInt(MyPlayerPrefs.playingForTheFirstTime,0) == 0)
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.playingForTheFirstTime, 1);
        }

		// The static flag keeps gameStartTime at the first Awake of the process, so later scene
		// loads do not move the session start that is used on quit.
		if(!GameConstants.adjustTimer)
		{
			GameConstants.adjustTimer = true;
			GameConstants.gameStartTime = System.DateTime.Now.ToBinary();
		}
		currentDate = System.DateTime.Now;
		// With no saved timestamp the default is now, so the gap is about zero. For example, a
		// saved total of 10 h plus a 14 h gap gives 24 h, which is above 23, so the reward fires.
		long savedTime = Convert.ToInt64(PlayerPrefs.GetString("sysString", System.DateTime.Now.ToBinary().ToString()));
		oldDate = DateTime.FromBinary(savedTime);
		TimeSpan difference = currentDate.Subtract(oldDate);
		TimeSpan savedDifference = TimeSpan.Parse(PlayerPrefs.GetString("differnce", difference.ToString()));
		GameConstants.difference = savedDifference;
		GameConstants.difference += difference;
		Debug.Log(GameConstants.difference.Hours);
		if (GameConstants.difference.TotalHours > 23)
		{
			Debug.Log("Claim Reward");
			StartCoroutine(ShowDailyAward());
			GameConstants.difference -= GameConstants.difference;
			PlayerPrefs.SetString("sysString", currentDate.ToBinary().ToString());
			PlayerPrefs.SetString("differnce", GameConstants.difference.ToString());
		}
	}
	void OnApplicationQuit ()
	{
		currentDate = System.DateTime.Now;
		oldDate = DateTime.FromBinary(GameConstants.gameStartTime);
		TimeSpan sessionLength = currentDate.Subtract(oldDate);
		GameConstants.difference += sessionLength;
		Debug.Log(GameConstants.difference);
		PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetString("differnce", GameConstants.difference.ToString());
	}

   IEnumerator ShowDailyAward()
    {
        yield return new WaitForSeconds(1);
        if (OnClaimReward != null)
        {
            OnClaimReward();
        }
    }

}
