/*
 * Checks the ad shown after a game. No ad plays in the paid app or with the ads setting off. Once
 * ads are on, an ad plays and counts toward today's views, and the next ad waits for the gap. Each
 * ad widens the gap by minutesToIncrease, and the daily cap of two blocks a third ad.
 */
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.control;
using pt.quartz.pieces.users;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void AdsAfterAGameKeepToTheAppTheSettingTheDailyCapAndAGrowingGap()
	{
		Load(Scenes.MAIN);
		GameObject go = Inactive("Ads");
		AdsManager adsManager = go.AddComponent<AdsManager>();
		AdsAfterGame ads = go.AddComponent<AdsAfterGame>();
		ads.minutesBetweenAds = 0;
		ads.minutesToIncrease = 1;
		ads.maxAdsPerDay = 2;
		// Activating only after the fields are set lets the components' Awake see these values.
		go.SetActive(true);
		int completed = 0;
		adsManager.onAddCompleted.AddListener(() => completed++);

		GlobalConfigurations.appType = AppType.PAID;
		ads.ShowAd();
		GlobalConfigurations.appType = AppType.FREE;
		Set(GlobalConfiguration.ConfigurationType.ADS_ENABLED, false);
		ads.ShowAd();
		Assert.Equal(0, completed);

		Set(GlobalConfiguration.ConfigurationType.ADS_ENABLED, true);
		ads.ShowAd();
		Assert.Equal(1, completed);
		Assert.Equal(1, LUserLogic.GetRewarededAdsViewedToday());
		ads.ShowAd();
		Assert.Equal(1, completed);

		// A minute and a second later the gap of one minute has passed; it is two minutes now.
		AdsAfterGame.timeLastAd = Time.realtimeSinceStartup - 61;
		ads.ShowAd();
		Assert.Equal(2, completed);
		Assert.Equal(2, ads.minutesBetweenAds);

		// A thousand seconds is well past the two-minute gap, so only the cap of two ads a day can
		// block this one.
		AdsAfterGame.timeLastAd = Time.realtimeSinceStartup - 1000;
		ads.ShowAd();
		Assert.Equal(2, completed);
		Assert.Equal(2, LUserLogic.GetRewarededAdsViewedToday());
	}
}
