/*
 * Shows a Unity Ads rewarded video from the "rewardedVideo" placement. Only when the viewer
 * watches it to the end does play resume from a checkpoint: time is unpaused, GameOver.CP_ is
 * called, and the game-over panel is swapped for the input panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class Rwd_Video_Script : MonoBehaviour {

	public Rwd_Video_Script(){

	}
	public void ShowRewardedAd()
	{
        print("Start_");
        // If the placement is not ready, nothing is shown and no callback runs.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            print("Its Readu");
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    } //showRwdad

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                RewardedPlayWithCP();
                break;
            // Skipped and failed views only log, so no reward is given.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    private void RewardedPlayWithCP()
    {
        Time.timeScale = 1;
        GameObject.Find("Player").transform.Find("Collider_").GetComponent<GameOver>().CP_();
        GameObject.Find("CanvasGameOver").transform.GetChild(0).gameObject.SetActive(false);

        GameObject.Find("CanvasInput").transform.GetChild(0).gameObject.SetActive(true);
    }

    public void OnClickPlayVideo()
    {
        ShowRewardedAd();
    }


	
}
