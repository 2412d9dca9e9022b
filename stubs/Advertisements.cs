// Stand-in for the rewarded-video ad service (UnityEngine.Advertisements): there is no ad network, so a video is shown as one line.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		// Only a test's own call changes these, to reach the other branches.
		internal static bool ready = true;
		internal static ShowResult result = ShowResult.Finished;

		public static bool IsReady (string zoneId) {
			return ready;
		}

		public static void Show (string zoneId, ShowOptions options) {
			Console.WriteLine ("Ad: video shown in zone " + zoneId);
			ShowResult answer = result;
			PlayerLoop.Post (() => options.resultCallback (answer));
		}
	}
}
