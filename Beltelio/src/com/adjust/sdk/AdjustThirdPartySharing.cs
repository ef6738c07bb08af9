namespace com.adjust.sdk
{
	public class AdjustThirdPartySharing
	{
		/// <summary>
		/// Nullable, so null leaves the choice unset, distinct from true or false.
		/// </summary>
		internal bool? isEnabled;
		internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> granularOptions;

		/// <summary>
		/// Each partner keeps its options as a flat list: key, value, key, value ...
		/// </summary>
		public void addGranularOption(string partnerName, string key, string value)
		{
			if (granularOptions == null)
			{
				granularOptions = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
			}
			if (!granularOptions.ContainsKey(partnerName))
			{
				granularOptions.Add(partnerName, new System.Collections.Generic.List<string>());
			}
			granularOptions[partnerName].Add(key);
			granularOptions[partnerName].Add(value);
		}
	}
}
