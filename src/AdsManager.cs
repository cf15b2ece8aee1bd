/*
 * Shows a rewarded video ad, but only when the ad is ready. It freezes game time before showing
 * the ad and logs how the ad ended through a result callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using LitJson;

public class AdsManager : MonoBehaviour {	
	public void ShowRewardedAd() {
		if (Advertisement.IsReady ("rewardedVideo")) {
			Time.timeScale = 0;
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		}
	}	
	/// <summary>
	/// The ads library calls this once the ad closes. Each of the three outcomes only writes a log
	/// line and changes nothing else.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.Log ("The ad failed to be shown.");
			break;
		}
	}
}
