/*
 * Decides whether an ad may be shown after a game and, if so, asks the sibling AdsManager to show
 * it. ShowAd runs four checks in order: app type, the ads-enabled setting, the daily cap, and the
 * minimum gap since the last ad. Any failed check logs a message and returns.
 */
using UnityEngine;

using UnityEngine.UI;

using pt.quartz.pieces.configurations;
using pt.quartz.pieces.control;
using pt.quartz.pieces.users;

[RequireComponent (typeof (AdsManager))]
public class AdsAfterGame : MonoBehaviour {

	private AdsManager adsManager;

	public float minutesBetweenAds;
	public float minutesToIncrease;
	/// <summary>
	/// Static, so every instance shares the gap and it lasts across scene loads.
	/// </summary>
	public static float timeLastAd = 0;

	public int maxAdsPerDay;

	public bool allowsSkipping;


	void Awake() {
		adsManager = GetComponent<AdsManager>();
	}

	public void ShowAd() {
		Debug.Log("On Show ad Method");

		if(GlobalConfigurations.appType == AppType.PAID){
			Debug.Log("Paid App -> No Ads after game");
			return;
		}

		if(!LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.ADS_ENABLED))
		{
			Debug.Log("Ads are disabled");
			return;
		}

		if(maxAdsPerDay <= LUserLogic.GetRewarededAdsViewedToday()){
			Debug.Log("Max Ads per day reached -> You viewed "+LUserLogic.GetRewarededAdsViewedToday()+" today");
			return;
		}

	
		
		Debug.Log("You viewed "+LUserLogic.GetRewarededAdsViewedToday()+" today");


		// If the stored time is ahead of the clock, the gap check could never pass, so resetting
		// it to zero lets the next check succeed.
		if(timeLastAd > Time.realtimeSinceStartup)
			timeLastAd = 0;

		
		float normalizedTimeBetweenAds = minutesBetweenAds * 60f;
		
		// Example: with minutesBetweenAds 3 and minutesToIncrease 1, more than 180 s must pass
		// before the first ad, then more than 240 s before the next.
		if((Time.realtimeSinceStartup - timeLastAd) > normalizedTimeBetweenAds){
			timeLastAd = Time.realtimeSinceStartup;
			adsManager.ShowAd(allowsSkipping);
			minutesBetweenAds += minutesToIncrease;
		} else {
			Debug.Log("Have to pass more time to show a ad");
		}


	}



}
