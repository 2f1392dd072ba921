// Stand-in for MiniJSON, which no registry serves: Json.Deserialize hands on to System.Text.Json and
// gives objects as Dictionary<string, object>, arrays as List<object>, numbers as long or double,
// strings, bool and null. Text that is not JSON gives null.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize (string json)
		{
			if (json == null)
				return null;
			try {
				using (var document = JsonDocument.Parse (json))
					return Convert (document.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		static object Convert (JsonElement element)
		{
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				var map = new Dictionary<string, object> ();
				foreach (var property in element.EnumerateObject ())
					map [property.Name] = Convert (property.Value);
				return map;
			case JsonValueKind.Array:
				var list = new List<object> ();
				foreach (var item in element.EnumerateArray ())
					list.Add (Convert (item));
				return list;
			case JsonValueKind.String:
				return element.GetString ();
			case JsonValueKind.Number:
				return element.TryGetInt64 (out var number) ? number : element.GetDouble ();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
