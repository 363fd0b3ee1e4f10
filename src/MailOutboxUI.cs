/*
 * Shows the outbox. SetListData turns a server result into MailInfo entries in m_list, builds one
 * Item_i row per entry, then updates the count against the server's maximum. Selecting a row
 * highlights it and shows its detail, which is fetched once from the server and cached when
 * SetContentData returns. Deletion takes two steps: Delete sends the request, and OnDeleteSuccess
 * removes the row, leaves a null in m_list and moves the selection forward.
 */
using UnityEngine;
using System;
using System.Collections;

using Sfs2X.Entities.Data;
public class MailOutboxUI : MonoBehaviour {

	public const string ITEM_PREP = "Item_";
		
	public class MailInfo
	{
		public string name = string.Empty;
		public string title = string.Empty;
		public int id = -1;
		public MailManager.MailType type = MailManager.MailType.personal;
		/// <summary>
		/// Null until SetContentData caches the server's readMail result.
		/// </summary>
		public MailDetail detail = null;
	}
	public class MailDetail
	{
		public string time;
		public string text;
	}
	
	private UnityEngine.Transform m_listTran;
	
	/// <summary>
	/// Index into m_list of the highlighted row, or -1 for none.
	/// </summary>
	private int m_curSelected = -1;
	
	private UILabel m_content_sender;
	private UILabel m_content_title;
	private UILabel m_content_time;
	private UILabel m_content_text;
	private UISprite m_content_serviceIcon;
	
	private UILabel m_curCountLabel;
	private UISprite m_tipsOverflowIcon;
	private UILabel m_tipsOverflowText;
	
	/// <summary>
	/// Deletion sets entries to null instead of removing them, so index i keeps matching the row
	/// named Item_i.
	/// </summary>
	private ArrayList m_list = new ArrayList();	
	
	// 邮箱上限.
	private int m_maxCount;
	
	
	void Start () {
		
		m_listTran = transform.FindChild("Mails_List");
		UnityEngine.Transform content = transform.FindChild("Content");
		
		m_content_sender = content.FindChild("Sender").GetComponent<UILabel>();
		m_content_text = content.FindChild("Text").GetComponent<UILabel>();
		m_content_time = content.FindChild("Time").GetComponent<UILabel>() ;
		m_content_title = content.FindChild("Title").GetComponent<UILabel>() ;
		m_content_serviceIcon = content.FindChild("ServiceIcon").GetComponent<UISprite>();
		
		m_curCountLabel = transform.FindChild("Cur_count").GetComponent<UILabel>();
		m_tipsOverflowIcon = transform.FindChild("Tips_overflow").FindChild("icon").GetComponent<UISprite>();
		m_tipsOverflowText = transform.FindChild("Tips_overflow").FindChild("text").GetComponent<UILabel>();
	}
	
	
	public void SetListData(ISFSObject result)
	{
		m_maxCount = result.GetInt("maxMailCount");
		
		ISFSArray resultArray = result.GetSFSArray("mailList");
		m_list.Clear();
		foreach(ISFSObject o in resultArray)
		{
			MailInfo info = new MailInfo();
			info.name = o.GetUtfString("receiverName");
			info.title = o.GetUtfString("EmailTitle");
			info.id = o.GetInt("EmailId");
			info.type = (MailManager.MailType)o.GetInt("EmailType");
			info.detail = null;
			m_list.Add(info);
		}
		
		UnityEngine.Transform list = transform.FindChild("Mails_List");
		UnityEngine.GameObject source = Resources.Load("UI/Mail/Outbox_item") as UnityEngine.GameObject;
		
		for(int i = 0; i < m_list.Count; i++)
		{
			GameObject targetMailItem = Instantiate(source) as GameObject;
			targetMailItem.name = ITEM_PREP + i;
			Transform itemTransform = targetMailItem.transform;
			itemTransform.parent = list;
			itemTransform.localScale = source.transform.localScale;
			itemTransform.localPosition = source.transform.localPosition;
			itemTransform.name = targetMailItem.name;
			
			MailInfo cur = (MailInfo)m_list[i];
			// Client-service mail rows show a fixed label with an icon instead of the receiver
			// name.
			if(cur.type == MailManager.MailType.clientservice)
			{
				itemTransform.FindChild("name").GetComponent<UILabel>().text = "[007f00]客服";
				itemTransform.FindChild("name_icon").GetComponent<UISprite>().enabled = true;
			}
			else
			{
				itemTransform.FindChild("name").GetComponent<UILabel>().text = "[c4730a]" + cur.name;
				itemTransform.FindChild("name_icon").GetComponent<UISprite>().enabled = false;
			}
			
			itemTransform.FindChild("title").GetComponent<UILabel>().text = cur.title;
			
		}
		
		list.GetComponent<UIGrid>().repositionNow = true;
		
		
		UpdateCount();
	}
	
	// 选择某个邮件.
	public void ClickItem(int pos)
	{
		// Clicks past the loaded entries are ignored.
		if(pos >= m_list.Count) 
		{		
			return ;
		}
		string id = ITEM_PREP + pos;
		UnityEngine.Transform tran = m_listTran.FindChild(id);
		tran.FindChild("bg").GetComponent<UISlicedSprite>().spriteName = "box_yellow_0";
		
		if(m_curSelected != -1)
		{
			UnityEngine.Transform before = m_listTran.FindChild(ITEM_PREP + m_curSelected);
			before.FindChild("bg").GetComponent<UISlicedSprite>().spriteName = "box_white_0";
						
		}
		
		m_curSelected = pos;
		
		UpdateContent();
		
	}
	
	public void UpdateContent()
	{
		if(m_curSelected != -1)
		{
		
			MailInfo info = (MailInfo)m_list[m_curSelected];
			MailDetail detail = info.detail;
			// With no cached detail, this sends Email.readMail and leaves the fields as they are.
			// The response reaches SetContentData through MailManager, which caches it and calls
			// back here to render.
			if(detail != null)
			{
				m_content_title.text = "[000000]" + info.title;
				m_content_time.text = detail.time;
				if(info.type == MailManager.MailType.clientservice)
				{
					m_content_serviceIcon.enabled = true;
					m_content_sender.text = "[007f00]" + info.name;
				}
				else
				{
					m_content_serviceIcon.enabled = false;
					m_content_sender.text = "[c4730a]" + info.name;
				}
				m_content_text.text = detail.text;			
			}
			else
			{
				// 网络请求detail.
				SFSObject paramObject = new SFSObject();	
				paramObject.PutInt("type", 1); // 0 inbox , 1 outbox.
				paramObject.PutInt("EmailId", info.id);
				
				_System.netWorld.Sendqestion("Email.readMail", paramObject, false);
			}
		}
		else
		{
			// With no selection the fields are cleared, but the service icon keeps its last state.
			m_content_title.text = string.Empty;
			m_content_time.text = string.Empty;
			m_content_sender.text = string.Empty;
			m_content_text.text = string.Empty;
		}
	}
	
	
	
	private void UpdateCount(bool refreshList = false)
	{
		int curCount = 0;
		// With refreshList the count skips null entries left by deletions; otherwise it is simply
		// m_list.Count.
		if(!refreshList)
		{
			curCount = m_list.Count;
		}
		else
		{
			for(int i = 0; i < m_list.Count; i++)
			{
				if(m_list[i] != null)
				{
					curCount ++;
				}
			}
		}
		
		// An empty box shows the no-mail message and leaves the overflow tips as they were.
		if(curCount == 0)
		{
			m_curCountLabel.text = "[000000]暂时没有邮件！";		
		}
		else 
		{
			// For example, 3 mails against a maximum of 50 give 3 / 50 with the tips hidden; at 50
			// or more, the count gets a different colour tag and the tips show.
			if(curCount >= m_maxCount)
			{
				m_curCountLabel.text = "[FF0000]" + curCount;
				m_tipsOverflowText.enabled = true;
				m_tipsOverflowIcon.enabled = true;
			}
			else
			{
				m_curCountLabel.text = "[000000]" +  curCount;
				m_tipsOverflowText.enabled = false;
				m_tipsOverflowIcon.enabled = false;
			}
			
			m_curCountLabel.text += "[000000] / " + m_maxCount;
			
		}
		
		
	}
	
	
	
	
	public void SetContentData(ISFSObject result)
	{
		MailDetail detail = new MailDetail();
		detail.text = result.GetUtfString("EmailContent");
		detail.time = result.GetUtfString("time");
		// 上次选择的邮箱...
		int id = result.GetInt("EmailId");
		MailInfo mailInfo = (MailInfo)m_list[m_curSelected];
		// A result whose id differs from the selected mail is not cached, for example after the
		// selection has moved.
		if(id == mailInfo.id)
		{
			mailInfo.detail = detail;
		}
			
		UpdateContent();
		
	}
	
	public void Delete()
	{
		// Nothing is sent without a valid selection.
		if(m_curSelected >= 0 && m_curSelected < m_list.Count)
		{
			SFSObject paramObject = new SFSObject();	
			paramObject.PutInt("mailId", ((MailInfo)m_list[m_curSelected]).id); 
			
			_System.netWorld.Sendqestion("Email.deleteMail", paramObject, false);
		}
	}
	
	public void OnDeleteSuccess()
	{
	
		UnityEngine.Transform tran = m_listTran.FindChild(ITEM_PREP +  m_curSelected);
		if(tran != null)
		{
			UISystemManager.uiManager.DestroyResources(tran.gameObject);		
			
			m_list[m_curSelected] = null;
			
			m_listTran.GetComponent <UIGrid>().repositionNow = true;
			// Searches only forward for the next live entry. With 4 entries and index 1 deleted,
			// the selection moves to 2, or to 3 if 2 was already deleted. Deleting the last live
			// entry runs past the end and clears the selection.
			while(m_curSelected < m_list.Count)
			{
				m_curSelected ++;
				if(m_curSelected < m_list.Count && m_list[m_curSelected] != null)
				{
					break;
				}
			}
			
			if(m_curSelected >= m_list.Count)
			{
				m_curSelected = -1;
				
			}
			else
			{
				string id = ITEM_PREP + m_curSelected;
				UnityEngine.Transform tranNxt = m_listTran.FindChild(id);
				tranNxt.FindChild("bg").GetComponent<UISlicedSprite>().spriteName = "box_yellow_0";
			}
			
			// true, so deleted entries are left out of the count.
			UpdateCount(true);
			UpdateContent();
		}
	}
	
}
