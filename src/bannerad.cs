using UnityEngine;
using GoogleMobileAds.Api;

public class bannerad : MonoBehaviour
{
    // Use this for initialization
    void Start () {
        showBannerAd();
    }

	private void showBannerAd()
    {
        string add;
        #if UNITY_ANDROID

        add = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        #else

        add = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        #endif

        AdRequest request = new AdRequest.Builder().Build();
        BannerView bannerView = new BannerView(add, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.LoadAd(request);
    }
}
