namespace com.adjust.sdk
{
	public static class AdjustUrlStrategyExtension
	{
		/// <summary>
		/// Extension method, so it is called as strategy.ToLowerCaseString().
		/// </summary>
		public static string ToLowerCaseString(this AdjustUrlStrategy strategy)
		{
			return null;
		}
	}
}
