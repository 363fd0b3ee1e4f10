// Stand-in for NGUI's UITexture: keeps the material (and its texture); a texture without one
// gets a blank material, as the missing art would have given it. No drawing.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Material mMat;

	public Material material
	{
		get { if (mMat == null) mMat = new Material(); return mMat; }
		set { mMat = value; }
	}

	public Texture mainTexture { get { return mMat != null ? mMat.mainTexture : null; } }

	public override void MakePixelPerfect()
	{
		Texture tex = mainTexture;
		if (tex == null) return;
		Vector3 s = transform.localScale;
		transform.localScale = new Vector3(tex.width, tex.height, s.z);
	}
}
