using UnityEngine;

/// <summary>
/// Sizes and shows the help panel: set_size fits the background to a text, set_pic shows a texture
/// instead.
/// </summary>
public class instructionManager : MonoBehaviour {

	public Transform back;
	public UILabel des;
	public UITexture tex;
	public UISprite black;
	
	// Use this for initialization
	void Awake () {
	
	}
	
	/// <summary>
	/// Text taller than 15 relative units is shrunk from 32 to 28; height is read before that
	/// change. Width is 32 times (width + 1), for example 10 gives 352; small text of height 5 gets
	/// 32 times 7, 224. For shrunk text, height 19 gives 560, above 19 gives 28 times (height - 2),
	/// and anything between keeps the old height.
	/// </summary>
	public void set_size(string _des){
		black.enabled = true;
		int des_size = 32;
		des.text = _des;
		des.enabled = true;
		float four = des.relativeSize.y;
		if(des.relativeSize.y > 15){
			des.transform.localScale = new Vector3(28,28,1);
			des_size = 28;
		}
		
		float ten = des.relativeSize.x;
		Vector3 position;
		position = new Vector3();
		position = back.localScale;

		position.x = 32 * (ten + 1);
		if(des_size == 28){
			
				if(four == 19){
				position.y = 28 * (four + 1);
				}else if(four > 19){
				position.y = 28 * (four - 2);
				}
		}else{
		position.y = des_size * (four + 2);
		}
		

		
		back.localScale = position;
		back.GetComponent<UISlicedSprite>().enabled = true;
	}
	
	public void set_pic(Texture2D _tex)
	{
		tex.material.mainTexture = _tex;
		tex.enabled = true;
	}
	
}
