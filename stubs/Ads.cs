// Stand-ins for the two ad services, Unity Ads and Google Mobile Ads: no ads are fetched; what
// would show is said on the output.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        // A rewarded video is ready once initialized.
        public static bool IsReady(string placementId) => initialized;
        public static void Show(string placementId) { Console.WriteLine("(a video ad shows)"); }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public enum AdSize { SmartBanner }
    public enum AdPosition { Bottom }

    public class BannerView
    {
        readonly AdPosition position;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }
        public void LoadAd(AdRequest request) { Console.WriteLine("(a banner ad shows at the " + position.ToString().ToLower() + ")"); }
        public void Destroy() { Console.WriteLine("(the banner ad is removed)"); }
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() => loaded;
        // A released ad no longer shows.
        public void Destroy() { loaded = false; }
        // The shown ad closes on the next frame.
        public void Show()
        {
            loaded = false;
            Console.WriteLine("(an interstitial ad shows)");
            Engine.nextframe.Add(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
        }
    }
}
