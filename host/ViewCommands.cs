// The host's view commands: `show [path]` stands in for NGUI's renderer (prints what the screen
// would show) and `type <path> <text>` types into a UIInput as a player would.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class ViewCommands
{
	// Prints, in hierarchy order, each enabled and visible widget on the active objects under path
	// (every root when path is empty): `a/b/c: "text"` for a label, `a/b/c: [sprite]` for a sprite,
	// `a/b/c: <texture>` for a texture, `a/b/c: (mesh)` for a 3D mesh, `a/b/c: camera at (x, y, z) facing (x, y, z)`
	// for a camera (position and Euler angles). Returns the printed lines.
	public static string Show(string path)
	{
		StringBuilder sb = new StringBuilder();
		if (string.IsNullOrEmpty(path))
		{
			foreach (Transform root in Roots()) Walk(root, root.name, sb);
		}
		else
		{
			GameObject go = GameObject.Find(path);
			if (go == null) sb.AppendLine("no object at " + path);
			else if (go.activeInHierarchy) Walk(go.transform, PathOf(go.transform), sb);
		}
		string text = sb.ToString();
		Console.Write(text);
		return text;
	}

	// Types text into the UIInput at path: its label shows the text, then the enter key sends OnSubmit
	// (only to scripts that have it; not when enter is false: the keyboard was closed). False when there is no input there.
	public static bool Type(string path, string text, bool enter = true)
	{
		GameObject go = GameObject.Find(path);
		UIInput input = go != null ? go.GetComponent<UIInput>() : null;
		if (input == null)
		{
			Console.WriteLine("no UIInput at " + path);
			return false;
		}
		input.text = text;
		if (enter) input.Submit();
		return true;
	}

	static List<Transform> Roots()
	{
		List<Transform> roots = new List<Transform>();
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			Transform t = o as Transform;
			if (t != null && t.parent == null) roots.Add(t);
		}
		return roots;
	}

	static string PathOf(Transform t)
	{
		string p = t.name;
		for (Transform up = t.parent; up != null; up = up.parent) p = up.name + "/" + p;
		return p;
	}

	// NGUI draws a widget through its panel (the nearest UIPanel above it): a disabled panel draws nothing
	static bool PanelShown(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			UIPanel p = t.GetComponent<UIPanel>();
			if (p != null) return p.enabled;
		}
		return true;
	}

	static void Walk(Transform t, string path, StringBuilder sb)
	{
		if (!t.gameObject.activeSelf) return;
		foreach (UIWidget w in t.GetComponents<UIWidget>())
		{
			if (!w.enabled || w.alpha <= 0f || !PanelShown(t)) continue;
			if (w is UILabel)
				sb.AppendLine(path + ": \"" + UILabel.StripCodes(((UILabel)w).text).Replace("\n", "\\n") + "\"");
			else if (w is UISprite)
				sb.AppendLine(path + ": [" + ((UISprite)w).spriteName + "]");
			else if (w is UITexture && ((UITexture)w).mainTexture != null)
				sb.AppendLine(path + ": <" + ((UITexture)w).mainTexture.name + ">");
		}
		// the 3D scene: an enabled mesh shows, an enabled camera shows the scene from where it stands
		foreach (Renderer r in t.GetComponents<Renderer>())
			if (r.enabled) sb.AppendLine(path + ": (mesh)");
		Camera cam = t.GetComponent<Camera>();
		if (cam != null && cam.enabled) sb.AppendLine(path + ": camera at " + t.position + " facing " + t.eulerAngles);
		for (int i = 0; i < t.childCount; i++)
		{
			Transform c = t.GetChild(i);
			Walk(c, path + "/" + c.name, sb);
		}
	}
}
