// Stand-in for LitJson's JsonMapper: maps JSON onto public fields and properties of plain classes (arrays, nested classes) through System.Text.Json.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LitJson
{
	public class JsonMapper
	{
		static readonly JsonSerializerOptions options = MakeOptions();

		static JsonSerializerOptions MakeOptions()
		{
			JsonSerializerOptions o = new JsonSerializerOptions();
			o.IncludeFields = true;
			o.Converters.Add(new LooseStringConverter());
			return o;
		}

		// Writes the public fields and properties of obj (and dictionaries, arrays) as compact JSON.
		public static string ToJson(object obj)
		{
			if (obj == null)
				return "null";
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		// Reads json into a new T: members matched by exact name, unknown members skipped; empty text gives default(T).
		public static T ToObject<T>(string json)
		{
			if (string.IsNullOrWhiteSpace(json))
				return default(T);
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}

	// A string member also takes a number or true/false as its text.
	class LooseStringConverter : JsonConverter<string>
	{
		public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			switch (reader.TokenType)
			{
				case JsonTokenType.String: return reader.GetString();
				case JsonTokenType.Null: return null;
				case JsonTokenType.True: return "True";
				case JsonTokenType.False: return "False";
				case JsonTokenType.Number:
					using (JsonDocument d = JsonDocument.ParseValue(ref reader))
						return d.RootElement.GetRawText();
			}
			throw new JsonException("Can't assign " + reader.TokenType + " to a string");
		}

		public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
		{
			writer.WriteStringValue(value);
		}
	}
}
