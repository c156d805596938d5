// Stand-in for the Boomlagoon.JSON library (not served by a package registry): an object of named
// values that writes itself as JSON text, strings escaped by System.Text.Json.
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONObject
	{
		private readonly List<KeyValuePair<string, JSONValue>> _values = new List<KeyValuePair<string, JSONValue>>();

		public void Add(string key, JSONValue value)
		{
			_values.Add(new KeyValuePair<string, JSONValue>(key, value));
		}

		public override string ToString()
		{
			var text = new StringBuilder("{");
			foreach (var pair in _values)
				text.Append(text.Length > 1 ? "," : string.Empty).Append(JsonSerializer.Serialize(pair.Key)).Append(':').Append(pair.Value);
			return text.Append('}').ToString();
		}
	}

	public class JSONValue
	{
		private readonly string _json;

		public JSONValue(string text)
		{
			_json = JsonSerializer.Serialize(text);
		}

		public JSONValue(JSONObject json)
		{
			_json = json.ToString();
		}

		public override string ToString()
		{
			return _json;
		}
	}
}
