// Stand-in for NGUI's UIAtlas: a named list of sprites (name and rectangles); no texture.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
	}

	public List<Sprite> spriteList = new List<Sprite>();

	/// <summary>
	/// Searches only this list; NGUI's version defers first to any replacement atlas.
	/// </summary>
	public Sprite GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < spriteList.Count; i++)
			if (spriteList[i] != null && spriteList[i].name == name) return spriteList[i];
		return null;
	}

	public List<string> GetListOfSprites()
	{
		List<string> list = new List<string>();
		for (int i = 0; i < spriteList.Count; i++)
			if (spriteList[i] != null) list.Add(spriteList[i].name);
		return list;
	}
}
