/*
 * Passes calls to AdMobManager's static ads; each show or hide needs its request method called
 * first to create the ad.
 */
using UnityEngine;

public class game : MonoBehaviour {

	public void bannerRequest(){
		AdMobManager.RequestBanner ();
	}

	public void bannerHide(){
		AdMobManager.bannerView.Hide ();
	}

	public void bannerShow(){
		AdMobManager.bannerView.Show ();
	}

	public void interstitialRequest(){
		AdMobManager.RequestInterstitial ();
	}

	public void interstitialShow(){
		// Skips showing until loading finishes.
		if(AdMobManager.interstitial.IsLoaded()){
			AdMobManager.interstitial.Show();
		}
	}
}
