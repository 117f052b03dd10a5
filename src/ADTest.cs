/*
 * Shows a Unity Ads rewarded video when asked and logs how it ended, using a callback that the ad
 * system calls after showing it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ADTest : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void ShowUnityRewardedAd()
	{
		if(Advertisement.IsReady("rewardedVideo"))
		{
			// The callback receives Finished, Skipped or Failed, and nothing is shown when the
			// "rewardedVideo" placement is not ready.
			ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("The ad was successfully shown.");
				break;
			case ShowResult.Skipped:
				Debug.Log("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError("The ad failed to be shown.");
				break;
		}
	}
}
