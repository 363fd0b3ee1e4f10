/*
 * On click, unless strong guidance is active, waits for the loading-switch coroutine and jumps to
 * the configured UI. Then, if both a receiver name and a handler are set, it sends that handler
 * message to the object found by that name.
 */
using UnityEngine;
using System.Collections;

public class JumpClick : MonoBehaviour {

    public jump_type jumtype;
    public jump_from jumpFrom;

    public string ClickEndHandler = string.Empty;
    public string ClickReceiverName = string.Empty;// 单击接收者名字

	void Awake()
	{
	}
	
	IEnumerator OnClick()
	{
        if(StrongGuidanceManager.isStrongGuide)
        {
            yield break;
        }
        else
        {
            yield return UISwitchLoading.StartLoading();
            UISystemManager.uiManager.jump_to_ui(jumtype, jumpFrom);
        }
        if (ClickReceiverName != null && ClickReceiverName != string.Empty && ClickEndHandler != null && ClickEndHandler != string.Empty)
        {
            GameObject receiverCtrl = GameObject.Find(ClickReceiverName);
            receiverCtrl.SendMessage(ClickEndHandler, null, SendMessageOptions.DontRequireReceiver);
        }
	}
}
