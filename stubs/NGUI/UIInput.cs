// Stand-in for NGUI's UIInput: keeps the typed text and shows it on its label; Submit() is the
// enter key: it sends functionName (OnSubmit) with the text to eventReceiver or this object.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";

	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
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
		GameObject target = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName)) target.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
	}
}
