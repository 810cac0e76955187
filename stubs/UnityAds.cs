// Stand-in for Unity Ads (UnityEngine.Advertisements): no network and no real ads. It is ready once
// initialized, and a shown video prints and reports Finished, as one watched to the end.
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
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }
        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static bool IsReady() => isInitialized;
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show() => Console.WriteLine("Unity Ads video shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads " + placementId + " shown");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
