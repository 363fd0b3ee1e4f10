// Stand-in for NGUI's UIInput: keeps the typed text and shows it on its label; Submit() is the
// enter key: it sends functionName (OnSubmit) with the text to eventReceiver or this object.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public int maxChars = 0;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";

	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			if (maxChars > 0 && mText.Length > maxChars) mText = mText.Substring(0, maxChars);
			UILabel l = FindLabel();
			if (l != null) l.text = mText;
		}
	}

	UILabel FindLabel()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
		return label;
	}

	public void Submit()
	{
		current = this;
		GameObject target = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName)) target.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
		current = null;
	}
}
