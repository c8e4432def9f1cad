// Stand-in for the Unity Ads service (namespace UnityEngine.Advertisements): no ad service runs here, so it is
// not supported and every ad shown ends as failed.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported => false;
		public static void Initialize (string appId) { }
		public static void Show (string zoneId, ShowOptions options) => options.resultCallback?.Invoke (ShowResult.Failed);
	}
}
