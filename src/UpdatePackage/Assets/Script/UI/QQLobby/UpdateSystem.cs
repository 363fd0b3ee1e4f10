using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Security.Cryptography;

public class UpdateSystem : MonoBehaviour {
	public class UpdateInfo {
		public string name;
		public string path;
		public string[] removeScrpits;
		public string[] addScripts;
	};
	
	public UpdateSystem() {}

	public static Dictionary<string, UpdateInfo> g_pathMapInfo = new Dictionary<string, UpdateInfo>();

	/// <summary>
	/// 非长期加载的资源容器
	/// </summary>
	public static Dictionary<string, UnityEngine.AssetBundle> g_pathMapBundle = new Dictionary<string, UnityEngine.AssetBundle>();
	public static Dictionary<string, UnityEngine.Object> g_pathMapObject = new Dictionary<string, UnityEngine.Object>();

	public static Dictionary<string, UnityEngine.AssetBundle> g_pathMapBundlePermanent = new Dictionary<string, UnityEngine.AssetBundle>();
	public static Dictionary<string, UnityEngine.Object> g_pathMapObjectPerment = new Dictionary<string, UnityEngine.Object>();

	public static UnityEngine.Object GetLoadResult(string path) {
		if(g_pathMapObject.ContainsKey(path)) {
			return	g_pathMapObject[path];
		}
		
		if(g_pathMapObjectPerment.ContainsKey(path)) {
			return g_pathMapObjectPerment[path];
		}
		
		return null;
	}

	public static string g_localPath = "/mnt/sdcard/selsaren/";	//本地存放更新包的目录（手机的 sd 卡）

	public static string GetRemotePath(string path) {
		// Leading slashes are stripped so exactly one separator follows the server base:
		// "/a/b.txt" becomes server + "/a/b.txt".
		return SdkInit.g_updateServer + "/" + path.TrimStart(new char[]{'/'});
	}

	public static string GetAssetBundlePath(string path) {
		string fileName = string.Empty;
		string dir = string.Empty;
		if (path != null && path.LastIndexOf('/') != -1) {
			dir = path.Substring(0, path.LastIndexOf('/'));
			fileName = path.Substring(path.LastIndexOf('/'));
		} else {
			fileName = path;
			dir = string.Empty;
		}
		fileName = fileName.Replace(' ', '_');

		string result = string.Empty;
		result = "file://" + g_localPath + dir + fileName + ".unity3d";
		return result;
	}

	public static string GetFileSystemPath(string path) {
		string result = string.Empty;
		result = g_localPath + path;
		return result;
	}

	/// <summary>
	/// Loads the asset bundle.
	/// </summary>
	/// <param name="path">Path.</param>
	/// <param name="beDestory">If set to <c>true</c> be destory.</param>
	public static IEnumerator Load(string path, bool beDestory = true) {
		// On a cache hit no WWW is made. The object entry is refilled from the bundle's mainAsset
		// only if it is missing.
		if (g_pathMapBundle.ContainsKey (path)) {
			if (!g_pathMapObject.ContainsKey (path)) {
				g_pathMapObject [path] = g_pathMapBundle [path].mainAsset;
			}
			yield break;
		}
		
		if (g_pathMapBundlePermanent.ContainsKey (path)) {
			if (!g_pathMapObjectPerment.ContainsKey (path)) {
				g_pathMapObjectPerment [path] = g_pathMapBundlePermanent [path].mainAsset;
			}
			yield break;
		}
		
		string loadPath = GetAssetBundlePath (path);
		WWW www = new WWW (loadPath);
		yield return www;

		// On a load error nothing is cached, so GetLoadResult keeps returning null for this path.
		if (!string.IsNullOrEmpty (www.error)) {
			yield break;
		}
		
		UnityEngine.AssetBundle bundle = www.assetBundle;
		
		if (beDestory) {
			g_pathMapObject [path] = bundle.mainAsset;
			g_pathMapBundle [path] = bundle;
		} else {
			g_pathMapBundlePermanent [path] = bundle;
			g_pathMapObjectPerment [path] = bundle.mainAsset;
		}
	}

    public static IEnumerator LoadAndInstGameObject(string path, UnityEngine.Object intObj = null)
    {
        UnityEngine.AssetBundle bundle = null;
        // Only the temporary cache is checked. A bundle loaded here is cached in g_pathMapBundle,
        // but its object is not added to g_pathMapObject.
        if (g_pathMapBundle.ContainsKey(path))
        {
            bundle = g_pathMapBundle[path];
        }
        else
        {
            string loadPath = GetAssetBundlePath(path);
            Debug.Log(loadPath);
            WWW www = new WWW(loadPath);
            
			yield return www;
            
			bundle = www.assetBundle;

            if (bundle == null)
            {
                yield break;
            }

            g_pathMapBundle[path] = bundle;
        }

        UnityEngine.GameObject resObj = bundle.mainAsset as UnityEngine.GameObject;

        // The copy is placed at the prefab's local position and scale, with no parent set.
        GameObject obj = GameObject.Instantiate(resObj) as GameObject;
        obj.name = resObj.name;
        obj.transform.localPosition = resObj.transform.localPosition;
        obj.transform.localScale = resObj.transform.localScale;
    }

	public static void DestroyResource()
	{
		// Only the temporary maps are released; the permanent bundles and objects stay loaded.
		foreach(KeyValuePair<string, UnityEngine.AssetBundle> pair in g_pathMapBundle) {
			Debug.Log("unload bundle " + pair.Key);
			pair.Value.Unload(true);
			Destroy(pair.Value);
		}
		g_pathMapBundle.Clear();

		foreach (KeyValuePair<string, UnityEngine.Object> item in g_pathMapObject) {
			if(null != item.Value) {
				UnityEngine.Object.DestroyImmediate(item.Value , true);
			}
		}
		
		g_pathMapObject.Clear ();
		
		//只有一个场景的资源动态加载完毕删除后才会真正的删除资源-------重要

		Resources.UnloadUnusedAssets ();
	}
	
	public static void Unload(string path, bool mode) {

		// The path must be present in both temporary maps, because the dictionary indexer throws
		// KeyNotFoundException otherwise. mode is passed through to AssetBundle.Unload.
		UnityEngine.Object.DestroyImmediate (g_pathMapObject [path] , true);
		g_pathMapObject.Remove (path);

		g_pathMapBundle[path].Unload(mode);
		g_pathMapBundle.Remove(path);
	}
}
