using UnityEngine;
using GoogleMobileAds.Api;

public class intersttialad : MonoBehaviour
{
	private bool hasShownAdOneTime = false;

	public AudioSource music;

	public void req()
	{
		RequestInterstitialAds ();
	}

	public void showInterstitialAd()
	{	

		if (interstitial.IsLoaded())
		{
			interstitial.Show();

			music.Pause();
			Debug.Log ("SHOW AD XXX");


		}
	}
	InterstitialAd interstitial;

	private void RequestInterstitialAds()
	{
		string interstitialAdUnit;

		#if UNITY_ANDROID
		interstitialAdUnit = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		#else
		interstitialAdUnit = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		#endif

		// The ad requested before is released, as is the last one when the scene goes.
		if (interstitial != null)
		{
			interstitial.Destroy();
		}
        interstitial = new InterstitialAd (interstitialAdUnit);

		AdRequest request = new AdRequest.Builder ().Build ();


		interstitial.OnAdClosed += Interstitial_OnAdClosed;
		interstitial.LoadAd (request);

		Debug.Log ("AD LOADED XXX");

    }

	private void Interstitial_OnAdClosed(object sender, System.EventArgs e)
	{
		music.UnPause();


	}

	void OnDestroy()
	{
		if (interstitial != null)
		{
			interstitial.Destroy();
		}
	}

}
