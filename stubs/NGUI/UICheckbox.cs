// Stand-in for NGUI's UICheckbox: a click toggles it; the check sprite shows the state by its alpha;
// checkboxes under one radioButtonRoot form a radio group (a click on the checked one keeps it checked).
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public static UICheckbox current;

	public UISprite checkSprite;
	public bool startsChecked = true;
	public Transform radioButtonRoot;

	bool mChecked = true;
	bool mStarted = false;

	public bool isChecked
	{
		get { return mStarted ? mChecked : startsChecked; }
		set
		{
			if (!mStarted) { startsChecked = value; return; }
			if (radioButtonRoot == null || value) Set(value);
		}
	}

	void Start()
	{
		mStarted = true;
		mChecked = !startsChecked;
		Set(startsChecked);
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}

	void Set(bool state)
	{
		if (mChecked == state) return;
		if (state && radioButtonRoot != null)
		{
			UICheckbox[] boxes = radioButtonRoot.GetComponentsInChildren<UICheckbox>(true);
			for (int i = 0; i < boxes.Length; i++)
				if (boxes[i] != this && boxes[i].radioButtonRoot == radioButtonRoot && boxes[i].mStarted) boxes[i].Set(false);
		}
		mChecked = state;
		if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
	}
}
