// Stand-in for the JSONObject class that RankManager reads the rank lists with: a JSON value whose parsing is handed on to System.Text.Json.
using System.Globalization;
using System.Text.Json;

public class JSONObject {
	// Undefined when the text was not valid JSON.
	JsonElement value;

	public JSONObject(string json) {
		try {
			using(JsonDocument Doc = JsonDocument.Parse(json))
				value = Doc.RootElement.Clone();
		}
		catch(JsonException) {
		}
	}

	JSONObject(JsonElement e) {
		value = e;
	}

	// The number of elements of an array (or of fields of an object).
	public int Count {
		get {
			if(value.ValueKind == JsonValueKind.Array)
				return value.GetArrayLength();
			int Tmp = 0;
			if(value.ValueKind == JsonValueKind.Object)
				foreach(JsonProperty p in value.EnumerateObject())
					Tmp++;
			return Tmp;
		}
	}

	// The field of that name; null when there is none.
	public JSONObject this[string key] {
		get {
			JsonElement Tmp;
			if(value.ValueKind == JsonValueKind.Object && value.TryGetProperty(key, out Tmp))
				return new JSONObject(Tmp);
			return null;
		}
	}

	public JSONObject this[int index] {
		get { return new JSONObject(value[index]); }
	}

	// The number of the given field, whether written as a number or as a quoted number; 0 when missing.
	public int GetValue(JSONObject obj) {
		return (int)ToDouble(obj);
	}

	public ulong GetValue64(JSONObject obj) {
		ulong Tmp;
		if(obj != null && obj.value.ValueKind == JsonValueKind.Number && obj.value.TryGetUInt64(out Tmp))
			return Tmp;
		if(obj != null && obj.value.ValueKind == JsonValueKind.String && ulong.TryParse(obj.value.GetString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out Tmp))
			return Tmp;
		return (ulong)ToDouble(obj);
	}

	// The text of the given field; "" when missing.
	public string GetString(JSONObject obj) {
		if(obj == null || obj.value.ValueKind == JsonValueKind.Undefined || obj.value.ValueKind == JsonValueKind.Null)
			return "";
		if(obj.value.ValueKind == JsonValueKind.String)
			return obj.value.GetString();
		return obj.value.GetRawText();
	}

	static double ToDouble(JSONObject obj) {
		if(obj == null)
			return 0;
		if(obj.value.ValueKind == JsonValueKind.Number)
			return obj.value.GetDouble();
		double Tmp;
		if(obj.value.ValueKind == JsonValueKind.String && double.TryParse(obj.value.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out Tmp))
			return Tmp;
		return 0;
	}
}
