// Stand-in for NGUI's TypewriterEffect: reveals the text of the label on the same object,
// charsPerSecond characters a second on the engine clock, then removes itself.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 40;

	UILabel mLabel;
	string mText;
	float mShown = 0f;

	void Update()
	{
		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();
			if (mLabel == null) { Destroy(this); return; }
			mText = mLabel.text ?? "";
			mLabel.text = "";
		}
		mShown += Mathf.Max(1, charsPerSecond) * Time.deltaTime;
		int n = Mathf.Min(mText.Length, (int)mShown);
		mLabel.text = mText.Substring(0, n);
		if (n >= mText.Length) Destroy(this);
	}
}
