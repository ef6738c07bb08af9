/*
 * Lists the URL strategy options, such as data residency regions, for the Adjust SDK.
 */
namespace com.adjust.sdk
{
	public enum AdjustUrlStrategy
	{
		Default,
		DataResidencyEU,
		DataResidencyTR,
		DataResidencyUS,
		China,
		India
	}
}
