using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Preloads one full-screen ad when the scene starts.
/// </summary>
public class AdModInic : MonoBehaviour {

	public const string bannerMezStraniza = "YOUR_AD_UNIT_ID";


	public InterstitialAd ad; // для полноэкранной рекламы
	public AdRequest request; // для полноэкранной рекламы


	// Use this for initialization
	void Start () {


		ad = new InterstitialAd (bannerMezStraniza);
		request = new AdRequest.Builder ().Build ();
		ad.LoadAd (request);

	}

	/// <summary>
	/// Destroys the old ad and builds and loads a fresh one, so another ad is ready to show again.
	/// </summary>
	public void start2(){
		if (ad != null) ad.Destroy ();
		ad = new InterstitialAd (bannerMezStraniza);
		request = new AdRequest.Builder ().Build ();
		ad.LoadAd (request);

	}
	
	// Update is called once per frame
	void Update () {
		
		}




}
