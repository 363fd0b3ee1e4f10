// Stand-in for SmartFox 2X's ISFSArray/SFSArray: an indexed list of typed values; foreach yields the elements.
using System.Collections;
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
	public interface ISFSArray : IEnumerable
	{
		int Size();
		int Count { get; }
		int GetInt(int index);
		string GetUtfString(int index);
		ISFSObject GetSFSObject(int index);
		ISFSArray GetSFSArray(int index);
		void AddInt(int val);
		void AddSFSObject(ISFSObject val);
	}

	public class SFSArray : ISFSArray
	{
		readonly List<object> items = new List<object>();

		public int Size() { return items.Count; }
		public int Count { get { return items.Count; } }

		/// <summary>
		/// Converts any stored number width, cutting fractions; SmartFox's own GetInt unboxes the
		/// element and expects a stored int.
		/// </summary>
		public int GetInt(int index) { return SFSValue.ToInt(items[index]); }
		public string GetUtfString(int index) { return (string)items[index]; }
		public ISFSObject GetSFSObject(int index) { return (ISFSObject)items[index]; }
		public ISFSArray GetSFSArray(int index) { return SFSValue.ToSFSArray(items[index]); }

		internal void Add(object val) { items.Add(val); }
		public void AddInt(int val) { items.Add(val); }
		public void AddSFSObject(ISFSObject val) { items.Add(val); }

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public string ToJson() { return SFSValue.Render(this); }
		public override string ToString() { return ToJson(); }
	}
}
