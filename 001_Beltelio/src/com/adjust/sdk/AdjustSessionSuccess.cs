namespace com.adjust.sdk
{
	/// <summary>
	/// Session result data; JsonResponse holds response values keyed by string.
	/// </summary>
	public class AdjustSessionSuccess
	{
		public string Adid { get; set; }

		public string Message { get; set; }

		public string Timestamp { get; set; }

		/// <summary>
		/// Values are typed as object, so callers must cast each entry themselves.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, object> JsonResponse { get; set; }

		public void BuildJsonResponseFromString(string jsonResponseString)
		{
		}

		public string GetJsonResponse()
		{
			string result = null;
			return result;
		}
	}
}
