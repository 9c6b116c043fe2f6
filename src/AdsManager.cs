/*
 * Forwards ad requests to AdsUnityAccess. Only a Finished result fires onAddCompleted and counts a
 * rewarded ad, so skipped or failed ads change nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

using pt.quartz.pieces.users;

public class AdsManager : MonoBehaviour {

	public UnityEngine.Events.UnityEvent onAddCompleted;
	
	public void ShowAd(bool allowsSkipping) {

		AdsUnityAccess.Instance().ShowAd(allowsSkipping, ResultCallback);
	}


	public void ResultCallback(ShowResult result) {
		if (result == ShowResult.Finished)
		{
			onAddCompleted.Invoke();
			LUserLogic.IncreaseRewardedAds();

			Debug.Log("Ad Viewed");

		}
	}

	
	

}
