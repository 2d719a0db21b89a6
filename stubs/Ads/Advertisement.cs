// Stand-in for the rewarded-ad service (not rebuilt): every ad shown reports that it finished.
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
		public static int shown;
		public static void Show(string placementId, ShowOptions options)
		{
			shown++;
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
