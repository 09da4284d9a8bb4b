// Stand-in for the Google Mobile Ads native ad: ad services are not rebuilt.
namespace GoogleMobileAds.Api
{
	public class CustomNativeTemplateAd { }
}
