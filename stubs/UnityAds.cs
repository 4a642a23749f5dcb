// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt here: ready
// once initialized with a game id, and every ad shown is written to the log and watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static string gameId;

		public static void Initialize (string gameId, bool testMode)
		{
			Advertisement.gameId = gameId;
		}

		public static bool IsReady (string placementId = null)
		{
			return !string.IsNullOrEmpty (gameId);
		}

		public static void Show ()
		{
			Debug.Log ("Unity Ads shows");
		}

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Debug.Log ("Unity Ads shows " + placementId);
			showOptions.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
