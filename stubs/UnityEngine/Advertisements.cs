// Plain stand-in for Unity's ad service (UnityEngine.Advertisements), not the service itself: no
// ad is fetched or shown; once initialized an ad is always ready and is watched to its end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Finished,
		Skipped,
		Failed
	}

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool isReady()
		{
			return isInitialized;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("Ad shown: " + zoneId);
			if (options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
