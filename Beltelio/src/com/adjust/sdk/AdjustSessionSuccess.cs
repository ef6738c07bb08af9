/*
 * Holds a successful session's fields and moves its JSON response between text and a nested
 * dictionary. BuildJsonResponseFromString parses the text and fills the dictionary through the
 * recursive WriteJsonResponseDictionary, and GetJsonResponse serializes it back. Building again
 * merges into the existing dictionary rather than replacing it.
 */
namespace com.adjust.sdk
{
	public class AdjustSessionSuccess
	{
		public string Adid { get; set; }

		public string Message { get; set; }

		public string Timestamp { get; set; }

		public System.Collections.Generic.Dictionary<string, object> JsonResponse { get; set; }

		/// <summary>
		/// Nested objects become nested dictionaries; every other value is kept as its text.
		/// </summary>
		public void BuildJsonResponseFromString(string jsonResponseString)
		{
			using (var document = System.Text.Json.JsonDocument.Parse(jsonResponseString))
			{
				if (JsonResponse == null)
				{
					JsonResponse = new System.Collections.Generic.Dictionary<string, object>();
				}
				// The root must be a JSON object, because EnumerateObject throws otherwise; keys
				// that are already present or repeated keep the last value.
				WriteJsonResponseDictionary(document.RootElement, JsonResponse);
			}
		}

		/// <summary>
		/// The response as compact JSON, or null when none was built.
		/// </summary>
		public string GetJsonResponse()
		{
			string result = null;
			if (JsonResponse != null)
			{
				result = System.Text.Json.JsonSerializer.Serialize(JsonResponse);
			}
			return result;
		}

		private static void WriteJsonResponseDictionary(System.Text.Json.JsonElement jsonObject, System.Collections.Generic.Dictionary<string, object> dictionary)
		{
			foreach (var property in jsonObject.EnumerateObject())
			{
				if (property.Value.ValueKind == System.Text.Json.JsonValueKind.Object)
				{
					var valueDictionary = new System.Collections.Generic.Dictionary<string, object>();
					dictionary[property.Name] = valueDictionary;
					WriteJsonResponseDictionary(property.Value, valueDictionary);
				}
				else
				{
					// Arrays, numbers, booleans and null are stored as raw JSON text, so {"n":1}
					// stores the string "1", not a number.
					dictionary[property.Name] = property.Value.ValueKind == System.Text.Json.JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
				}
			}
		}
	}
}
