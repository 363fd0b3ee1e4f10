// Stand-in for NGUI's UISprite, UISlicedSprite and UIFilledSprite: keep the atlas, the sprite name
// and the fill amount. No drawing.
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";

	// The atlas entry named spriteName (null when the atlas lacks it); setting it sets spriteName.
	public UIAtlas.Sprite sprite
	{
		get { return atlas != null ? atlas.GetSprite(spriteName) : null; }
		set { spriteName = value != null ? value.name : ""; }
	}

	public override void MakePixelPerfect()
	{
		UIAtlas.Sprite sp = sprite;
		if (sp == null) return;
		Vector3 s = transform.localScale;
		transform.localScale = new Vector3(sp.outer.width, sp.outer.height, s.z);
	}
}

public class UISlicedSprite : UISprite
{
}

public class UIFilledSprite : UISprite
{
	[SerializeField] float mFill = 1f;

	// Part of the sprite shown, 0 to 1.
	public float fillAmount
	{
		get { return mFill; }
		set { mFill = Mathf.Clamp01(value); }
	}
}
