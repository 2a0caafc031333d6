// Stands in for the Google Mobile Ads plug-in, an ad service that cannot be had here: LoadAd
// prints the banner it would request, and nothing else.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		int width, height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return width + "x" + height;
		}
	}

	public enum AdPosition { TopRight }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		string unitId;
		AdSize size;
		AdPosition position;

		public BannerView(string unitId, AdSize size, AdPosition position)
		{
			this.unitId = unitId;
			this.size = size;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			System.Console.WriteLine("ad: banner " + unitId + " " + size + " at " + position);
		}

		public void Destroy()
		{
			System.Console.WriteLine("ad: banner " + unitId + " destroyed");
		}
	}
}
