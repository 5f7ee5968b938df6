// Stand-in for Unity's Advertisement API: a video prints a line and reports that it was watched
// to the end.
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
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("ad rewarded video " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
