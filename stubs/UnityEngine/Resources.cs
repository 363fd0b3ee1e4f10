// Stand-in for Resources and the assets: views (<path>.prefab) come back as template GameObjects, data files as
// TextAssets; missing art (textures, materials, audio clips) is a blank placeholder, and so is any name under the art
// folders Resources/art.txt lists.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly string[] textExts = { ".txt", ".csv", ".bytes", ".json", ".xml" };

		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type type)
		{
			if (path == null) return null;
			if (!loaded.TryGetValue(path, out Object asset) || !asset)
			{
				asset = Read(path);
				if (asset != null) loaded[path] = asset;
			}
			if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			if (asset != null && type.IsInstanceOfType(asset)) return asset;
			return IsArt(type) ? Placeholder(type, path) : null;
		}

		static Object Read(string path)
		{
			string file = Path.Combine(Engine.ResourcesRoot, path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".prefab"))
			{
				List<GameObject> roots = ViewReader.Read(File.ReadAllText(file + ".prefab"), path);
				return roots.Count > 0 ? roots[0] : null;
			}
			foreach (string ext in textExts)
				if (File.Exists(file + ext)) return new TextAsset(File.ReadAllBytes(file + ext)) { name = name };
			return InArtFolder(path) ? Placeholder(typeof(Texture2D), path) : null;
		}

		// Folders where the game's Resources held art (textures named by the code, e.g. effect frames), one a line in
		// Resources/art.txt: a name there is a blank texture even when loaded untyped, as the shipped art answered.
		static List<string> artFolders;
		static bool InArtFolder(string path)
		{
			if (artFolders == null)
			{
				artFolders = new List<string>();
				string list = Path.Combine(Engine.ResourcesRoot, "art.txt");
				if (File.Exists(list))
					foreach (string line in File.ReadAllLines(list))
						if (line.Trim().Length > 0 && !line.StartsWith("#")) artFolders.Add(line.Trim().TrimEnd('/') + "/");
			}
			foreach (string folder in artFolders)
				if (path.StartsWith(folder, StringComparison.Ordinal)) return true;
			return false;
		}

		// art: the engine's textures, materials and sounds, and the asset types of outside libraries (e.g. sprite clips)
		static bool IsArt(Type t) => typeof(Texture).IsAssignableFrom(t) || t == typeof(Material) || t == typeof(AudioClip)
			|| t.Assembly != typeof(Object).Assembly && typeof(Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t);

		static Object Placeholder(Type type, string path)
		{
			Object o = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type, true);
			o.name = Path.GetFileName(path);
			return o;
		}

		public static Object[] LoadAll(string path)
		{
			var all = new List<Object>();
			string dir = Path.Combine(Engine.ResourcesRoot, path);
			if (!Directory.Exists(dir)) return all.ToArray();
			var names = new SortedSet<string>(StringComparer.Ordinal);
			foreach (string f in Directory.GetFiles(dir)) names.Add(Path.GetFileNameWithoutExtension(f));
			foreach (string n in names)
			{
				Object o = Load(path.TrimEnd('/') + "/" + n);
				if (o != null) all.Add(o);
			}
			return all.ToArray();
		}

		public static Object[] LoadAll(string path, Type type)
		{
			var all = new List<Object>();
			foreach (Object o in LoadAll(path)) if (type.IsInstanceOfType(o)) all.Add(o);
			return all.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] data) { this.data = data; }
		public byte[] bytes => data;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; name = source.name; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// A bundle here is a file holding a view: its main asset is the view's template GameObject.
	public class AssetBundle : Object
	{
		public Object mainAsset { get; internal set; }
		public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects && mainAsset) Engine.Kill(mainAsset); }
	}
}
