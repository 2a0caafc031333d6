using UnityEngine;
using GoogleMobileAds.Api;

public class Ad : MonoBehaviour
{
	BannerView bannerView;

	// Use this for initialization
	void Start()
	{
		RequestBanner();
	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnDestroy()
	{
		bannerView.Destroy();
	}


	private void RequestBanner()
	{
		string unitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		// Requested at each start and destroyed with this object.
		bannerView = new BannerView(unitId, AdSize.Banner, AdPosition.TopRight);
		AdRequest request = new AdRequest.Builder()
			.Build();
		bannerView.LoadAd(request);
	}
}
