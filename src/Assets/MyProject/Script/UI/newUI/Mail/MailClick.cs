/*
 * Routes NGUI clicks on mail-screen widgets to the mail UI controller. Each clickable object
 * carries this component with its type set, and on click the object's own name picks the action.
 * List rows named with the inbox item prefix plus an index pass that index on. Fixed names such as
 * Delete or Btn_send trigger the matching controller call.
 */
using UnityEngine;
using System;

public class MailClick : MonoBehaviour
{
    public enum UIType
    {
        InboxUI,
        WriteUI,
        OutboxUI,
        ClientSetviceUI,
        FriendChooseUI,
        Others
    }
    /// <summary>
    /// Set per object in the inspector, it decides which branch reads the object name, so the same
    /// name (Btn_send) starts a different send under ClientSetviceUI than under the default branch.
    /// </summary>
    public UIType type;

    /// <summary>
    /// Runs on NGUI's click message; a name that matches no branch is ignored.
    /// </summary>
    void OnClick()
    {
        string name = transform.name;

        switch (type)
        {
            case UIType.FriendChooseUI:
                // The prefix must sit at index 0 and the rest is parsed as the row index, so
                // "Item_12" gives 12; a non-numeric suffix makes Convert.ToInt32 throw.
                if (name.IndexOf(MailInboxUI.ITEM_PREP) == 0)
                {
                    int pos = Convert.ToInt32(name.Substring(MailInboxUI.ITEM_PREP.Length));
                    UISystemManager.uiManager.mailUI.SetWriteUIName(pos);
                }
                else if(name == "close")
                    UISystemManager.uiManager.mailUI.CloseFriendListUI();
                break;
            case UIType.OutboxUI:
                if (name.IndexOf(MailInboxUI.ITEM_PREP) == 0)
                {
                    int pos = Convert.ToInt32(name.Substring(MailInboxUI.ITEM_PREP.Length));
                    UISystemManager.uiManager.mailUI.ClickOutboxItem(pos);
                }
                else if (name == "Delete")
                    UISystemManager.uiManager.mailUI.OutBoxUIDeleteItem();
                break;
            case UIType.InboxUI:
                if (name.IndexOf(MailInboxUI.ITEM_PREP) == 0)
                {
                    int pos = Convert.ToInt32(name.Substring(MailInboxUI.ITEM_PREP.Length));
                    UISystemManager.uiManager.mailUI.InboxClickItem(pos);
                }
                else if (name == "Delete")
                    UISystemManager.uiManager.mailUI.InboxUIDeleteItem();
                else if (name == "Btn_ReplyGet")
                    UISystemManager.uiManager.mailUI.InboxUIReplyGetItem();
                break;
            case UIType.ClientSetviceUI:
                if (name == "Btn_send")
                    UISystemManager.uiManager.mailUI.OnClientServiceUIBtnSend();
                break;
            // Covers WriteUI and Others, which share the Close, friend-picker and send buttons.
            default:
                switch (name)
                {
                    case "Close":
                        _System.netWorld.SendQuestionScenceInfo("User.mainData", true); 
                        break;
                    case "Btn_select_friend":
                        UISystemManager.uiManager.mailUI.ClickChooseFriend();
                        break;
                    case "Btn_send":
                        UISystemManager.uiManager.mailUI.OnWriteUIBtnSend();
                        break;
                }
                break;
        }
    }
}
