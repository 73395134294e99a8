using UnityEngine;
using UnityEngine.UI;


using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour {

	public string androidInterstitialId;
	public string androidBannerId;
	public string iosInterstitialId;
	public string iosBannerId;
	public bool bannerAd;
	public bool interstitalAd;
    public bool isTesting;
	public string deviceId;
	
	//Adding a interstitial and banner View
	public static InterstitialAd interstitial;
	public static BannerView bannerView;

    /// <summary>
    /// Static copies let the static request methods read the Inspector values. They stay null until
    /// an instance's Awake has run, and the last Awake to run sets them.
    /// </summary>
    private static string _deviceId;
    private static string _androidInterstitialId;
    private static string _androidBannerId;
    private static string _iosInterstitialId;
    private static string _iosBannerId;
    private static bool _isTesting;
    void Awake() {
		_deviceId = deviceId;
		_androidBannerId = androidBannerId;
		_androidInterstitialId = androidInterstitialId;
		_iosBannerId = iosBannerId;
		_iosInterstitialId = iosInterstitialId;
        _isTesting = isTesting;
    }

    /// <summary>
    /// Each call destroys the banner held in bannerView and creates a new bottom banner in its place.
    /// </summary>
    public static void RequestBanner() {
		string adUnitId = Application.platform == RuntimePlatform.IPhonePlayer ? _iosBannerId : _androidBannerId;
		if (bannerView != null) {
			bannerView.Destroy ();
		}
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner,AdPosition.Bottom);

        // Create an empty ad request.
        AdRequest request;
        // While testing, the simulator and deviceId are marked as test devices so they get test
        // ads.
        if (_isTesting) {
            // Everytime on testing to get Test Ad
            request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice(_deviceId).Build();
        }
        else {
            request = new AdRequest.Builder().Build();
        }

        // Load the banner with the request.
        bannerView.LoadAd(request);
	}

	// Initialize an InterstitialAd.
	public static void RequestInterstitial(){
		string adUnitId = Application.platform == RuntimePlatform.IPhonePlayer ? _iosInterstitialId : _androidInterstitialId;

		// Create an interstitial.
		interstitial = new InterstitialAd (adUnitId);

		AdRequest request;
		if (_isTesting){
			// Everytime on testing to get Test Ad
			request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice(_deviceId).Build();
		}  
		else{
			request = new AdRequest.Builder().Build();
		}
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

}
