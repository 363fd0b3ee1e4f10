// Stand-in for NGUI's UIImageButton: shows normalSprite on its target sprite, pressedSprite while pressed.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite = "";
	public string hoverSprite = "";
	public string pressedSprite = "";

	void OnEnable()
	{
		Show(normalSprite);
	}

	void OnPress(bool pressed)
	{
		if (enabled) Show(pressed ? pressedSprite : normalSprite);
	}

	void Show(string name)
	{
		if (target == null) target = GetComponentInChildren<UISprite>();
		if (target != null && !string.IsNullOrEmpty(name)) target.spriteName = name;
	}
}
