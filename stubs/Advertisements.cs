// Stand-in for the Unity Ads service: it shows nothing, reports the rewarded video as ready and its
// result as finished. Only a test's own call sets ready or result otherwise.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Advertisement.Show " + placementId + ": " + result);
            showOptions.resultCallback?.Invoke(result);
        }
    }
}
