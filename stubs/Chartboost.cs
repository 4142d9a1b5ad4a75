// Stand-in for the Chartboost ad service, which is not rebuilt: it never shows an ad.
namespace ChartboostSDK
{
	public class Chartboost
	{
		public static bool isImpressionVisible ()
		{
			return false;
		}
	}
}
