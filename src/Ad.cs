using UnityEngine;
using GoogleMobileAds.Api;

public class Ad : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		RequestBanner();
	}

	// Update is called once per frame
	void Update()
	{

	}


	private void RequestBanner()
	{
		string unitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		// Requested once at start; the banner reference is not kept, so nothing here destroys it.
		BannerView bannerView = new BannerView(unitId, AdSize.Banner, AdPosition.TopRight);
		AdRequest request = new AdRequest.Builder()
			.Build();
		bannerView.LoadAd(request);
	}
}
