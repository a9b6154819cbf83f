// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or shown; every
// placement is ready, and every ad asked for is printed and reported watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static void Initialize(string gameId) { }

        public static bool IsReady() => true;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ad shown: " + placementId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
