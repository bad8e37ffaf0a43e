// Stand-in for Procurios.Public.JSON (a small JSON reader/writer): objects are Hashtables, arrays ArrayLists, numbers doubles; parsing is handed on to System.Text.Json.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace Procurios.Public {
	public class JSON {
		// Returns null when the text is not valid JSON.
		public static object JsonDecode(string json) {
			if(json == null)
				return null;
			try {
				using(JsonDocument Doc = JsonDocument.Parse(json))
					return ToValue(Doc.RootElement);
			}
			catch(JsonException) {
				return null;
			}
		}

		public static string JsonEncode(object json) {
			StringBuilder Sb = new StringBuilder();
			Write(Sb, json);
			return Sb.ToString();
		}

		static object ToValue(JsonElement e) {
			switch(e.ValueKind) {
			case JsonValueKind.Object:
				Hashtable Ht = new Hashtable();
				foreach(JsonProperty p in e.EnumerateObject())
					Ht[p.Name] = ToValue(p.Value);
				return Ht;
			case JsonValueKind.Array:
				ArrayList List = new ArrayList();
				foreach(JsonElement item in e.EnumerateArray())
					List.Add(ToValue(item));
				return List;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		static void Write(StringBuilder Sb, object value) {
			if(value == null) {
				Sb.Append("null");
			}
			else if(value is string) {
				WriteString(Sb, (string)value);
			}
			else if(value is bool) {
				Sb.Append((bool)value ? "true" : "false");
			}
			else if(value is IDictionary) {
				IDictionary Dic = (IDictionary)value;
				Sb.Append('{');
				bool First = true;
				foreach(DictionaryEntry Entry in Dic) {
					if(!First)
						Sb.Append(',');
					First = false;
					WriteString(Sb, Entry.Key.ToString());
					Sb.Append(':');
					Write(Sb, Entry.Value);
				}
				Sb.Append('}');
			}
			else if(value is IList) {
				IList List = (IList)value;
				Sb.Append('[');
				for(int i=0; i<List.Count; i++) {
					if(i > 0)
						Sb.Append(',');
					Write(Sb, List[i]);
				}
				Sb.Append(']');
			}
			else if(value is float || value is double || value is decimal) {
				Sb.Append(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
			}
			else if(value is int || value is long || value is uint || value is ulong || value is short || value is ushort || value is byte || value is sbyte) {
				Sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			else {
				WriteString(Sb, value.ToString());
			}
		}

		static void WriteString(StringBuilder Sb, string s) {
			Sb.Append('"');
			foreach(char c in s) {
				switch(c) {
				case '"': Sb.Append("\\\""); break;
				case '\\': Sb.Append("\\\\"); break;
				case '\b': Sb.Append("\\b"); break;
				case '\f': Sb.Append("\\f"); break;
				case '\n': Sb.Append("\\n"); break;
				case '\r': Sb.Append("\\r"); break;
				case '\t': Sb.Append("\\t"); break;
				default:
					if(c < ' ')
						Sb.Append("\\u").Append(((int)c).ToString("x4"));
					else
						Sb.Append(c);
					break;
				}
			}
			Sb.Append('"');
		}
	}
}
