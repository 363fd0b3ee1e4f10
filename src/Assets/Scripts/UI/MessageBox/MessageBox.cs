/*
 * One component serves both the dialog root and its Confirm_Btn and Cancel_Btn children. The
 * root's setters write a handler name and receiver into each child's copy, and a click on a child
 * sends that message and then destroys the dialog.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour {
	public enum BTN_TYPE
	{
		OK = 0,
		OKCANCEL,
		YES,
		YESNO,
		YESNOCALCEL
	}
	
	public enum CHECK_TYPE
	{
		SHOW = 0,
		NOTSHOW,
	}
	
	public string confirmEventHandler = "OnTipsDialgConfirmEvent";
	public string cancelEventHandler = "OnTipsDialgCancelEvent";
	public Transform receiver;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// With no receiver, the message goes to the button's grandparent, and DontRequireReceiver
	/// ignores a missing handler. A click on any object carrying this component, whatever its name,
	/// destroys the parent GameObject and unloads unused assets.
	/// </summary>
	void OnClick()
	{
		switch(transform.name)
		{
		case "Confirm_Btn":
			if(receiver == null)
				transform.parent.parent.SendMessage(confirmEventHandler, null, SendMessageOptions.DontRequireReceiver);
			else
				receiver.SendMessage(confirmEventHandler, null, SendMessageOptions.DontRequireReceiver);
			break;
		case "Cancel_Btn":
			if(receiver == null)
				transform.parent.parent.SendMessage(cancelEventHandler, null, SendMessageOptions.DontRequireReceiver);
			else
				receiver.SendMessage(cancelEventHandler, null, SendMessageOptions.DontRequireReceiver);
			break;
		}
		Destroy(transform.parent.gameObject);
        Resources.UnloadUnusedAssets();//立刻释放
	}
	
	/// <summary>
	/// Does nothing if there is no Confirm_Btn child. The receiver argument is stored on the child,
	/// not in this component's own field.
	/// </summary>
	public void SetConfirmEventHandler(Transform receiver, string handler)
	{
		if(transform.FindChild("Confirm_Btn"))
		{
			transform.FindChild("Confirm_Btn").GetComponent<MessageBox>().confirmEventHandler = handler;
			transform.FindChild("Confirm_Btn").GetComponent<MessageBox>().receiver = receiver;
		}
	}
	
	public void SetCancelEventHandler(Transform receiver, string handler)
	{		
		if(transform.FindChild("Cancel_Btn"))
		{	
			transform.FindChild("Cancel_Btn").GetComponent<MessageBox>().cancelEventHandler = handler;
			transform.FindChild("Cancel_Btn").GetComponent<MessageBox>().receiver = receiver;
		}
	}
}
