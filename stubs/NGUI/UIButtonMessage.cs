// Stand-in for NGUI's UIButtonMessage: a click sends functionName to target (this object when none), with this
// object as the argument; the way a view binds a button to a method of its screen.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled && !string.IsNullOrEmpty(functionName))
			(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
