// Stand-in for WWW and WWWForm: real HTTP (System.Net.Http) and file:// reads, done when the WWW is created,
// so that a run is the same every time; isDone is then already true.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		internal HttpContent Content => new FormUrlEncodedContent(fields);
	}

	public sealed class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly byte[] data = new byte[0];
		AssetBundle bundle;

		public string url { get; }
		public string error { get; }
		public bool isDone => true;
		public float progress => 1;
		public int size => data.Length;
		public byte[] bytes => data;
		public string text => new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF');

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = Uri.UnescapeDataString(url.Substring(7));
					if (File.Exists(path)) data = File.ReadAllBytes(path);
					else error = "Couldn't open file " + path;
					return;
				}
				HttpResponseMessage r = form == null ? http.GetAsync(url).Result : http.PostAsync(url, form.Content).Result;
				data = r.Content.ReadAsByteArrayAsync().Result;
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception ex)
			{
				error = (ex.InnerException ?? ex).Message;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && error == null)
				{
					// a bundle of art (a sound has no view form) holds one line "<name> : <type>": a blank placeholder
					string[] art = text.Trim().Split(" : ");
					Type type = art.Length == 2 ? Engine.FindType(art[1]) : null;
					if (type != null && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
						return bundle = new AssetBundle { name = url, mainAsset = Resources.Load(art[0], type) };
					List<GameObject> roots = ViewReader.Read(text, url);
					bundle = new AssetBundle { name = url, mainAsset = roots.Count > 0 ? roots[0] : null };
				}
				return bundle;
			}
		}
	}
}
