// Stand-in for Google Mobile Ads' AdRequest and AdSize (the plug-in is not on this machine): the types that
// the client interfaces in src/GoogleMobileAds/Common take.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }
}
