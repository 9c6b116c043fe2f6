/*
 * Keeps one persistent object that initializes Unity Ads and shows ads. Awake keeps the first
 * instance across scene loads and destroys later copies. ShowAd picks a zone from allowsSkipping,
 * ensures initialization, and hands the result to the caller's callback.
 */
using UnityEngine;

using UnityEngine.Advertisements;

public class AdsUnityAccess : MonoBehaviour {

	public const string appId = "YOUR_ADS_GAME_ID";
	public const bool testMode = false;

	public const string allowSkippingZone = "defaultZone";
	public const string notAllowSkippingZone = "rewardedVideoZone";

	private static AdsUnityAccess instance;

	/// <summary>
	/// Returns null until an instance has run Awake.
	/// </summary>
	public static AdsUnityAccess Instance() {
		return instance;
	}

	void Awake() {

		if(instance == null){
			instance = this;
			DontDestroyOnLoad(this.gameObject);
			InitAds();
		} else if(instance != this)
			Destroy(this.gameObject);
	}

	

	public void ShowAd(bool allowsSkipping, System.Action<ShowResult> resultCallback) {
		string zone = allowsSkipping ? allowSkippingZone : notAllowSkippingZone;

		// InitAds calls Initialize only when the SDK is not yet initialized, so repeating it
		// before each show has no extra effect once it is set up.
		InitAds();


		if (Advertisement.isReady())
		{
			
			Advertisement.Show(zone, new ShowOptions
			                   {
				//Pause the game while the rewarded video is playing.
				pause = true,
				
				resultCallback = result =>
				{
					
					if(resultCallback != null)
						resultCallback(result);
					
				}
				
			});
		}
		else
		{
			// When no ad is ready, the callback still receives Failed, so a caller passing one
			// always gets a result.
			if(resultCallback != null)
				resultCallback(ShowResult.Failed);
			
		}
		
	}

	public void ShowAd(bool allowsSkipping){
		ShowAd(allowsSkipping, null);
	}


	private void InitAds(){
		Debug.Log("Init Ads Method");
		if(!Advertisement.isInitialized) {
			Debug.Log("Initialize Ads Call");
			Advertisement.Initialize(appId, testMode);
		}
			
	}

}
