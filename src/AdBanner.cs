using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdBanner : MonoBehaviour {

	private BannerView bannerView;
	private AdRequest InterstitialRequest;
	private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {	
		RequestBanner();
		RequestInterstitial();
	}
	
	private void RequestBanner()
    {
        #if UNITY_ANDROID
			string adUnitId = "ca-app-pub-0000000000000000/0000000000"; 
		#elif UNITY_IPHONE
			string adUnitId = "ca-app-pub-3940256099942544/2934735716"; 
		#else
			string adUnitId = "unexpected_platform";
		#endif
		
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
		bannerView.Hide();
    }

	private void RequestInterstitial()
    {
        #if UNITY_ANDROID
			string adUnitId = "ca-app-pub-0000000000000000/1111111111";
		#elif UNITY_IPHONE
			string adUnitId = "ca-app-pub-3940256099942544/4411468910";
		#else
			string adUnitId = "unexpected_platform";
		#endif
		
		interstitial = new InterstitialAd(adUnitId);
		interstitial.AdClosed += (object sender, System.EventArgs args) => {
			interstitial.Destroy();
			RequestInterstitial();
			};
		
        InterstitialRequest = new AdRequest.Builder().Build();
        interstitial.LoadAd(InterstitialRequest);
    }
	
	

	public void showBanner() {
		bannerView.Show(); 
	}
	
	public void hideBanner() {
		bannerView.Hide();
	}
	
	public void showInterstitial()
    {
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        }
    }
	
}
