// Stand-in for the Google Mobile Ads service, which is not rebuilt: the types that its
// interfaces name, with nothing in them, since nothing calls them.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
