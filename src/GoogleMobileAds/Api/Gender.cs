/*
 * Enumerates gender values, with Unknown as the default zero value.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
