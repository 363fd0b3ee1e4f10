// Stand-in for SmartFox 2X's ISFSObject/SFSObject: a keyed container of typed values (numbers convert between widths).
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
	public interface ISFSObject
	{
		bool ContainsKey(string key);
		string[] GetKeys();
		int Size();
		int GetInt(string key);
		long GetLong(string key);
		float GetFloat(string key);
		double GetDouble(string key);
		bool GetBool(string key);
		string GetUtfString(string key);
		int[] GetIntArray(string key);
		string[] GetUtfStringArray(string key);
		ISFSObject GetSFSObject(string key);
		ISFSArray GetSFSArray(string key);
		void PutInt(string key, int val);
		void PutBool(string key, bool val);
		void PutUtfString(string key, string val);
		void PutSFSArray(string key, ISFSArray val);
		string ToJson();
	}

	public class SFSObject : ISFSObject
	{
		// insertion order is kept, so GetKeys and ToJson follow the order of the puts
		readonly Dictionary<string, object> data = new Dictionary<string, object>();

		// Builds an object from JSON text (see SFSValue.FromJson for the typing rules); empty text gives an empty object.
		public static SFSObject NewFromJsonData(string json) { return SFSValue.ParseObject(json); }

		public bool ContainsKey(string key) { return data.ContainsKey(key); }
		public string[] GetKeys() { return new List<string>(data.Keys).ToArray(); }
		public int Size() { return data.Count; }

		object Get(string key) { object v; data.TryGetValue(key, out v); return v; }
		internal void Put(string key, object val) { data[key] = val; }

		/// <summary>
		/// These getters convert between number widths and read a missing key as 0 or false;
		/// SmartFox's own getters unbox the stored value and expect its exact type.
		/// </summary>
		public int GetInt(string key) { return SFSValue.ToInt(Get(key)); }
		public long GetLong(string key) { return SFSValue.ToLong(Get(key)); }
		public float GetFloat(string key) { return (float)SFSValue.ToDouble(Get(key)); }
		public double GetDouble(string key) { return SFSValue.ToDouble(Get(key)); }
		public bool GetBool(string key) { return SFSValue.ToBool(Get(key)); }
		public string GetUtfString(string key) { return (string)Get(key); }
		public int[] GetIntArray(string key) { return SFSValue.ToIntArray(Get(key)); }
		public string[] GetUtfStringArray(string key) { return SFSValue.ToStringArray(Get(key)); }
		public ISFSObject GetSFSObject(string key) { return (ISFSObject)Get(key); }
		public ISFSArray GetSFSArray(string key) { return SFSValue.ToSFSArray(Get(key)); }

		public void PutInt(string key, int val) { data[key] = val; }
		public void PutBool(string key, bool val) { data[key] = val; }
		public void PutUtfString(string key, string val) { data[key] = val; }
		public void PutSFSObject(string key, ISFSObject val) { data[key] = val; }
		public void PutSFSArray(string key, ISFSArray val) { data[key] = val; }

		internal IEnumerable<KeyValuePair<string, object>> Entries { get { return data; } }
		public string ToJson() { return SFSValue.Render(this); }
		public override string ToString() { return ToJson(); }
	}
}
