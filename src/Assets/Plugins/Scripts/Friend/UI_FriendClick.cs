/*
 * Routes a click on a friend-screen button by the clicked object's own name. List items, whose
 * names start with List_UI.ITEM_PRE, go to the grandparent's ClickItem handler. The confirm button
 * sends a Friend.sendAddRequest with the text typed into the sibling Input label. The other known
 * buttons call a same-named handler on the parent through SendMessage, and unknown names do
 * nothing.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

// 好友点击
public class FriendClick : MonoBehaviour
{	
	static Dictionary<string, int> tn;
	
	void OnClick()
	{
		string btn_name = transform.name;
		// IndexOf returning 0 means the name begins with the prefix. The return keeps list items
		// out of the switch below.
		if (btn_name.IndexOf (List_UI.ITEM_PRE) == 0)
		{
    	transform.parent.parent.SendMessage ("ClickItem", btn_name);
		return ;
		}
        switch (btn_name)
        {
            case "Btn_Confirm":
                string str = this.transform.parent.FindChild("Input").FindChild("Label").GetComponent<UILabel>().text;
                SFSObject sfsObject = new SFSObject();
                sfsObject.PutUtfString("name", str);
                _System.netWorld.Sendqestion("Friend.sendAddRequest", sfsObject, false);
                
                break;
            case "Btn_Add_Friend":
                transform.parent.SendMessage("SendAddFriend");
                break;
            case "Btn_Chat_Friend":
                transform.parent.SendMessage("ChatToFriend");
                break;
            case "Btn_Visit_Friend":
                 transform.parent.SendMessage("VisitFriend");
                break;
            case "Btn_Del_Friend":
                transform.parent.SendMessage("DeleteFriend");
                break;
            case "BG_Option":
                transform.parent.SendMessage("Close");
                break;
            default:
                break;
			}
	}

}
