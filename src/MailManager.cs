/*
 * Coordinates the mail window: it sends mail requests through _System.netWorld and receives server
 * results in public methods that forward them to child panels found by name. It caches the friend
 * list, builds the friend chooser from it and copies a picked friend into the write form.
 * m_tabType records which list was loaded last, so delete confirmations reach that panel.
 * TabManager indices 1, 2 and 3 switch to the write, outbox and client-service tabs.
 */
using UnityEngine;
using System;
using System.Collections;

using Sfs2X.Entities.Data;


public class MailManager : MonoBehaviour
{
	
	/// <summary>
	/// These are child object names, and CHOOSE_FRIEND_UI is also the prefab name loaded from
	/// Resources/UI/Mail.
	/// </summary>
	public string CHOOSE_FRIEND_UI = "Choose_Friend_UI";
	public string WRITE_UI = "Write_UI";
	public string OUTBOX_UI = "Outbox_UI";
	public string INBOX_UI = "Inbox_UI";
	public string CLIENT_SERVICE_UI = "ClientService_UI";
	
	private ArrayList m_friendList = new ArrayList();

	/// <summary>
	/// Stays unknown until a list result arrives; while it is unknown, OnDeleteItemSuccess notifies
	/// neither panel.
	/// </summary>
	private TabType m_tabType;

	public const string ITEM_PREP = "Item_";

	public class FriendInfo
	{
		public string name;
		public int head;
	}

	public enum TabType
	{
		unknown = 0,
		inbox = 1,
		outbox = 2,
	}
	
	public enum MailType
	{
		system = 1,		// 系统邮件
		personal = 2,	// 个人邮件.
		clientservice = 3,	// 客服邮件.
	}
	
	public void ClickChooseFriend()
	{
		GameObject src = Resources.Load("UI/Mail/" + CHOOSE_FRIEND_UI) as GameObject;
		GameObject tragetUI = Instantiate(src) as GameObject;
		tragetUI.transform.parent = transform;
		tragetUI.layer = 8;
		tragetUI.transform.localScale = src.transform.localScale;
		tragetUI.transform.localPosition = src.transform.localPosition;
		// Renaming drops the (Clone) suffix Unity adds, so later FindChild(CHOOSE_FRIEND_UI)
		// lookups find this instance.
		tragetUI.transform.name = CHOOSE_FRIEND_UI;
		// The server is asked only while the cache is empty; after that, the chooser is filled
		// from the cached list.
		if(m_friendList.Count == 0)
		{
			_System.netWorld.SendQuestionScenceInfo("Email.getFriendList", false);
		}
		else
		{
			UpdateFriendList();
		}
	}
	
	
	public void SetFriendList(ISFSObject result)
	{
		
		ISFSArray array = result.GetSFSArray("friendList");
		m_friendList.Clear();
		for (int i = 0; i < array.Count; i++)
		{
			ISFSObject item = array.GetSFSObject(i);
			FriendInfo info = new FriendInfo();
			info.name = item.GetUtfString("name");
			// head arrives as a string; Convert.ToInt32 throws if it is not numeric and returns 0
			// if it is null.
			info.head = Convert.ToInt32(item.GetUtfString ("head"));
			
			m_friendList.Add (info);
		}
		UpdateFriendList();
	}
	
	
	public void UpdateFriendList()
	{
		Transform root = transform.FindChild(CHOOSE_FRIEND_UI);
		Transform list = root.FindChild("List");
		GameObject source = Resources.Load("UI/Mail/Friend_Item") as GameObject;
		for(int i = 0; i < m_friendList.Count; i++)
		{
			GameObject targetMailItem = Instantiate(source) as GameObject;
			// Row i is named Item_i and mirrors m_friendList[i], which is how SetWriteUIName(pos)
			// maps a clicked row back to a friend.
			targetMailItem.name = ITEM_PREP + i;
			Transform itemTransform = targetMailItem.transform;
			itemTransform.parent = list;
			itemTransform.localScale = Vector3.one;
			itemTransform.localPosition = Vector3.zero;
			itemTransform.name = targetMailItem.name;
			
			itemTransform.FindChild("Name").GetComponent<UILabel>().text = ((FriendInfo)m_friendList[i]).name;
			itemTransform.FindChild("Head").FindChild("Head").GetComponent<UISprite>().spriteName = _System.pubElemt.GetHeadName(((FriendInfo)m_friendList[i]).head);
			
		}		
		// Rows are placed at the origin, and setting repositionNow makes the UIGrid lay them out.
		list.GetComponent<UIGrid>().repositionNow = true;
	}
	
	
	public void CloseFriendListUI()
	{
		Transform root = transform.FindChild(CHOOSE_FRIEND_UI);
		
		UISystemManager.uiManager.DestroyResources(root.gameObject);
	}
	
	
	
	public void SetWriteUIName(int pos)
	{
		string name = ((FriendInfo)m_friendList[pos]).name;
		
		transform.FindChild(WRITE_UI).FindChild("Name").GetComponent<UIInput>().text = name;
		
		CloseFriendListUI();
	}
	
	
	public void OnWriteUIBtnSend()
	{
		Transform writeUI = transform.FindChild(WRITE_UI);
		if(writeUI.GetComponent<MailWriteUI>().Send())
		{
		}		
	}
	
	
	public void OnSendMailSucc()
	{
		// OpenOutbox, passed by name, is the method below that switches to the outbox tab.
		UISystemManager.uiManager.MessageBox(transform, "邮件发送成功！", "OpenOutbox");
	}
	
	
	
	// outbox
	public void SetOutboxList(ISFSObject result)
	{	
		transform.FindChild(OUTBOX_UI).GetComponent<MailOutboxUI>().SetListData(result);
		m_tabType = TabType.outbox;
	}
	
	
	public void ClickOutboxItem(int pos)
	{
		
		transform.FindChild(OUTBOX_UI).GetComponent<MailOutboxUI>().ClickItem(pos);	
	}
	
	// set inbox or outbox ui con.
	public void SetContentData(ISFSObject result)
	{
		// Type 0 routes to the inbox and any other value to the outbox, which requests details
		// with type 1.
		int type = result.GetInt ("type");
		if(type == 0)
		{
			transform.FindChild(INBOX_UI).GetComponent<MailInboxUI>().SetContentData(result);
		}
		else 
		{
			transform.FindChild(OUTBOX_UI).GetComponent<MailOutboxUI>().SetContentData(result);
		}
	}
	
	
	public void OutBoxUIDeleteItem()
	{
		transform.FindChild(OUTBOX_UI).GetComponent<MailOutboxUI>().Delete();
		
	}
	
	public void OnDeleteItemSuccess()
	{
		if(m_tabType == TabType.outbox)
		{
			transform.FindChild(OUTBOX_UI).GetComponent<MailOutboxUI>().OnDeleteSuccess();
		}
		else if(m_tabType == TabType.inbox)
		{
			transform.FindChild(INBOX_UI).GetComponent<MailInboxUI>().OnDeleteSuccess();
		}
	}
	
	
	
	public void OnClientServiceUIBtnSend()
	{
		Transform writeUI = transform.FindChild(CLIENT_SERVICE_UI);
		if(writeUI.GetComponent<MailWriteUI>().Send())
		{
			
		}	
		
	}
	
	public void OpenOutbox()
	{
		transform.GetComponent <TabManager>().ClickItem(2);
		
	}
	
	
	
	// inbox
	public void InboxSetList(ISFSObject result)
	{	
		transform.FindChild(INBOX_UI).GetComponent<MailInboxUI>().SetListData(result);
		m_tabType = TabType.inbox;
	}
	
	public void InboxClickItem(int pos)
	{
		
		transform.FindChild(INBOX_UI).GetComponent<MailInboxUI>().ClickItem(pos);	
	}
	
	
	public void InboxUIDeleteItem()
	{
		transform.FindChild(INBOX_UI).GetComponent<MailInboxUI>().Delete();
		
	}

	
	public void InboxUIReplyGetItem()
	{
		transform.FindChild(INBOX_UI).GetComponent<MailInboxUI>().OnClickBtnReplyGet();
	}
	
	
	public void InboxUIOnGetAttachmentSuccess()
	{
		transform.FindChild(INBOX_UI).GetComponent<MailInboxUI>().OnGetAttachmentSuccess();
	}
	
	
	public void OpenWriteUI(string name, string title)
	{
		// The client-service form gets only a title here, since MailWriteUI allows a form without
		// a name field.
		if(name == "客服")
		{
			transform.GetComponent <TabManager>().ClickItem(3);
			transform.FindChild(CLIENT_SERVICE_UI).GetComponent<MailWriteUI>().SetTitle(title);
		}
		else
		{
		
			transform.GetComponent <TabManager>().ClickItem(1);
			transform.FindChild(WRITE_UI).GetComponent<MailWriteUI>().SetName(name);
			transform.FindChild(WRITE_UI).GetComponent<MailWriteUI>().SetTitle(title);
		}
		
	}
	
	
	public void OnClickTabInbox()
	{
		_System.netWorld.SendQuestionScenceInfo("Email.getMailListReceive", false);
	}
	
	public void OnClickTabOutbox()
	{
		_System.netWorld.SendQuestionScenceInfo("Email.getMailListSend", false);
	}
}
