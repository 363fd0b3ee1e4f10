// Stand-in for NGUI's UIImageButton: shows normalSprite on its sprite when enabled and when a press ends.
using UnityEngine;

/// <summary>
/// While pressed NGUI shows pressedSprite; this stub leaves the sprite unchanged.
/// </summary>
public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite = "";

	void OnEnable()
	{
		Show(normalSprite);
	}

	void OnPress(bool pressed)
	{
		if (enabled && !pressed) Show(normalSprite);
	}

	void Show(string name)
	{
		if (target == null) target = GetComponentInChildren<UISprite>();
		if (target != null && !string.IsNullOrEmpty(name)) target.spriteName = name;
	}
}
