// Stand-in for SmartFox 2X's value typing: the width conversions of Get*, and JSON in (operator replies) and out (printing).
using System;
using System.Collections;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Sfs2X.Entities.Data
{
	static class SFSValue
	{
		// A missing key (null) reads as 0/false; a number reads at any width; anything else is a wrong type.
		public static int ToInt(object v)
		{
			if (v is int) return (int)v;
			return (int)ToLong(v);
		}

		public static long ToLong(object v)
		{
			if (v == null) return 0;
			if (v is int) return (int)v;
			if (v is long) return (long)v;
			if (v is double) return (long)(double)v;
			throw new InvalidCastException("not a number: " + v.GetType().Name);
		}

		public static double ToDouble(object v)
		{
			if (v == null) return 0;
			if (v is int) return (int)v;
			if (v is long) return (long)v;
			if (v is double) return (double)v;
			throw new InvalidCastException("not a number: " + v.GetType().Name);
		}

		public static bool ToBool(object v)
		{
			return v == null ? false : (bool)v;
		}

		// An array kept as a typed array (from JSON) reads as an SFSArray of its elements, and the other way round.
		public static ISFSArray ToSFSArray(object v)
		{
			if (v == null || v is ISFSArray) return (ISFSArray)v;
			SFSArray a = new SFSArray();
			foreach (object o in (Array)v) a.Add(o);
			return a;
		}

		public static int[] ToIntArray(object v)
		{
			if (v == null || v is int[]) return (int[])v;
			ArrayList l = new ArrayList();
			foreach (object o in (IEnumerable)v) l.Add(ToInt(o));
			return (int[])l.ToArray(typeof(int));
		}

		public static string[] ToStringArray(object v)
		{
			if (v == null || v is string[]) return (string[])v;
			ArrayList l = new ArrayList();
			foreach (object o in (IEnumerable)v) l.Add((string)o);
			return (string[])l.ToArray(typeof(string));
		}

		// JSON objects become SFSObjects. Numbers without a fraction are int (long when too big), with one double;
		// an array of one kind of number, of strings or of bools becomes a typed array (int[], long[], double[],
		// string[], bool[]); any other array (objects, nested arrays, mixed, empty) an SFSArray.
		public static SFSObject ParseObject(string json)
		{
			if (string.IsNullOrWhiteSpace(json)) return new SFSObject();
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				if (doc.RootElement.ValueKind != JsonValueKind.Object)
					throw new FormatException("a JSON object is needed: " + json);
				return (SFSObject)FromJson(doc.RootElement);
			}
		}

		static object FromJson(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					SFSObject o = new SFSObject();
					foreach (JsonProperty p in e.EnumerateObject()) o.Put(p.Name, FromJson(p.Value));
					return o;
				case JsonValueKind.Array: return ArrayFromJson(e);
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				case JsonValueKind.Number:
					int i; long l;
					if (e.TryGetInt32(out i)) return i;
					if (e.TryGetInt64(out l)) return l;
					return e.GetDouble();
				default: return null;
			}
		}

		static object ArrayFromJson(JsonElement e)
		{
			ArrayList items = new ArrayList();
			foreach (JsonElement x in e.EnumerateArray()) items.Add(FromJson(x));
			bool ints = items.Count > 0, longs = ints, nums = ints, strs = ints, bools = ints;
			foreach (object x in items)
			{
				ints &= x is int;
				longs &= x is int || x is long;
				nums &= x is int || x is long || x is double;
				strs &= x is string;
				bools &= x is bool;
			}
			if (ints) return items.ToArray(typeof(int));
			if (strs) return items.ToArray(typeof(string));
			if (bools) return items.ToArray(typeof(bool));
			if (longs) { long[] a = new long[items.Count]; for (int k = 0; k < a.Length; k++) a[k] = ToLong(items[k]); return a; }
			if (nums) { double[] a = new double[items.Count]; for (int k = 0; k < a.Length; k++) a[k] = ToDouble(items[k]); return a; }
			SFSArray arr = new SFSArray();
			foreach (object x in items) arr.Add(x);
			return arr;
		}

		// JSON text of an object or array (for printing what the game sent).
		public static string Render(object v)
		{
			MemoryStream ms = new MemoryStream();
			JsonWriterOptions opt = new JsonWriterOptions();
			opt.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
			using (Utf8JsonWriter w = new Utf8JsonWriter(ms, opt)) Write(w, v);
			return System.Text.Encoding.UTF8.GetString(ms.ToArray());
		}

		static void Write(Utf8JsonWriter w, object v)
		{
			if (v == null) w.WriteNullValue();
			else if (v is SFSObject)
			{
				w.WriteStartObject();
				foreach (var p in ((SFSObject)v).Entries) { w.WritePropertyName(p.Key); Write(w, p.Value); }
				w.WriteEndObject();
			}
			else if (v is string) w.WriteStringValue((string)v);
			else if (v is bool) w.WriteBooleanValue((bool)v);
			else if (v is int || v is long) w.WriteNumberValue(ToLong(v));
			else if (v is double) w.WriteNumberValue((double)v);
			else if (v is IEnumerable)
			{
				w.WriteStartArray();
				foreach (object o in (IEnumerable)v) Write(w, o);
				w.WriteEndArray();
			}
			else w.WriteStringValue(v.ToString());
		}
	}
}
