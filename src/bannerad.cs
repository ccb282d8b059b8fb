using UnityEngine;
using GoogleMobileAds.Api;

public class bannerad : MonoBehaviour
{
    BannerView bannerView;

    // Use this for initialization
    void Start () {
        showBannerAd();
    }

    // The banner goes with its scene, so a scene loaded again shows one banner.
    void OnDestroy () {
        bannerView.Destroy();
    }

	private void showBannerAd()
    {
        string adUnit;
        #if UNITY_ANDROID

        adUnit = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        #else

        adUnit = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        #endif

        AdRequest request = new AdRequest.Builder().Build();
        bannerView = new BannerView(adUnit, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.LoadAd(request);
    }
}
