// Stand-in of the ad service (not its code): no ad network is here, so no ad is ever watched. Each
// request is printed. Only a test's own call to AnswerNextForTest makes the next ad count as watched.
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
        static ShowResult next = ShowResult.Skipped;

        public static void AnswerNextForTest(ShowResult result) => next = result;

        public static void Show(string placementId, ShowOptions options = null)
        {
            var result = next;
            next = ShowResult.Skipped;
            Engine.Say($"ad: {placementId} {(result == ShowResult.Finished ? "watched" : "not watched")}");
            options?.resultCallback?.Invoke(result);
        }
    }
}
