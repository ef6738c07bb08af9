namespace com.adjust.sdk
{
	public class AdjustThirdPartySharing
	{
		/// <summary>
		/// Nullable, so null leaves the choice unset, distinct from true or false.
		/// </summary>
		internal bool? isEnabled;
		internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> granularOptions;

		public void addGranularOption(string partnerName, string key, string value)
		{
		}
	}
}
