// Stand-in for MiniJSON (MiniJSON.Json): parsing and writing JSON through Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize (string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				JsonTextReader reader = new JsonTextReader (new StringReader (json)) { DateParseHandling = DateParseHandling.None };
				JToken token = JToken.ReadFrom (reader);
				// Any token after the first value that is not a comment makes this return null.
				// MiniJSON itself parses one value and ignores anything that follows it.
				while (reader.Read ())
				{
					if (reader.TokenType != JsonToken.Comment)
					{
						return null;
					}
				}
				return Plain (token);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		public static string Serialize (object value)
		{
			return JsonConvert.SerializeObject (value);
		}

		static object Plain (JToken token)
		{
			switch (token.Type)
			{
			case JTokenType.Object:
				Dictionary<string, object> dict = new Dictionary<string, object> ();
				foreach (JProperty property in ((JObject)token).Properties ())
				{
					dict[property.Name] = Plain (property.Value);
				}
				return dict;
			case JTokenType.Array:
				List<object> list = new List<object> ();
				foreach (JToken item in (JArray)token)
				{
					list.Add (Plain (item));
				}
				return list;
			case JTokenType.Integer:
				object number = ((JValue)token).Value;
				return number is long ? number : (double)token;
			case JTokenType.Float:
				return (double)token;
			case JTokenType.Boolean:
				return (bool)token;
			case JTokenType.Null:
			case JTokenType.Undefined:
				return null;
			default:
				return token.ToString ();
			}
		}
	}
}
