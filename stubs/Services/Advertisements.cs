// Stand-in for the Unity Ads service. Once initialized every placement is ready; Show plays the
// whole ad at once and tells each listener it started and finished. The banner only remembers
// whether it shows. What happens is written to the log.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public static class Advertisement
    {
        static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();
        static bool initialized;

        internal static void Reset()
        {
            listeners.Clear();
            initialized = false;
            Banner.showing = false;
        }

        public static void AddListener(IUnityAdsListener listener) => listeners.Add(listener);

        public static void Initialize(string gameId) => initialized = true;

        public static void Load(string placementId)
        {
        }

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId)
        {
            Debug.Log("[Ads] playing " + placementId);
            foreach (var listener in listeners.ToList())
                listener.OnUnityAdsDidStart(placementId);
            foreach (var listener in listeners.ToList())
                listener.OnUnityAdsDidFinish(placementId, ShowResult.Finished);
        }

        public static class Banner
        {
            internal static bool showing;

            /// <summary>Whether a banner shows now (the stand-in's own state).</summary>
            public static bool isShowing => showing;

            public static void Show(string placementId)
            {
                if (!showing)
                    Debug.Log("[Ads] banner " + placementId + " shown");
                showing = true;
            }

            public static void Hide(bool destroy)
            {
                if (showing)
                    Debug.Log("[Ads] banner hidden");
                showing = false;
            }
        }
    }
}
