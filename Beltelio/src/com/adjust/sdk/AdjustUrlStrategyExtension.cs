/*
 * Maps each AdjustUrlStrategy value to a lowercase text name, returning an empty string for any
 * value the switch does not list.
 */
namespace com.adjust.sdk
{
	public static class AdjustUrlStrategyExtension
	{
		/// <summary>
		/// Extension method, so it is called as strategy.ToLowerCaseString().
		/// </summary>
		public static string ToLowerCaseString(this AdjustUrlStrategy strategy)
		{
			switch (strategy)
			{
				case AdjustUrlStrategy.China:
					return "china";
				case AdjustUrlStrategy.India:
					return "india";
				case AdjustUrlStrategy.DataResidencyEU:
					return "data-residency-eu";
				case AdjustUrlStrategy.DataResidencyTR:
					return "data-residency-tr";
				case AdjustUrlStrategy.DataResidencyUS:
					return "data-residency-us";
				// Reached by values outside the five named cases, including any integer cast to
				// the enum.
				default:
					return string.Empty;
			}
		}
	}
}
