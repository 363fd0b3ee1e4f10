/*
 * Validates and sends a mail form. Awake caches the title and content inputs and, when present, a
 * name input. Send checks each field, toggles its tip and sends Email.sendMail only when all
 * fields are filled.
 */
using UnityEngine;

using Sfs2X.Entities.Data;

public class MailWriteUI : MonoBehaviour {

	
	private UIInput m_inputName;
	private UIInput m_inputContent;
	private UIInput m_inputTitle;
	
	public string Name_String = "Name";
	public string Content_String = "Content";
	public string Title_String = "Title";
	
	void Awake()
	{
		// The name field is optional so the same script serves forms without one; SetName needs it
		// to exist.
		if(transform.FindChild(Name_String) != null)
		{
			m_inputName = transform.FindChild(Name_String).GetComponent<UIInput>();
		}
		
		m_inputContent = transform.FindChild(Content_String).GetComponent<UIInput>();
		m_inputTitle = transform.FindChild(Title_String).GetComponent<UIInput>();
	}
	
	void Start () {
	}
	

	public void OnNameSubmit()
	{
		
	}
	
	public void OnContentSubmit()
	{
		
	}
	
	public void OnTitleSubmit()
	{
	}
	

	public void SetName(string name)
	{
		m_inputName.text = name;
	}
	
	
	public void SetTitle(string title)
	{
		if(title.Length > 10)
		{
		}
		m_inputTitle.text = title;
	}
	
	
	private void ShowTips(string name, bool show)
	{
		// Each tip object needs icon and text children, which are toggled together.
		UnityEngine.Transform basicTV = transform.FindChild(name);
		basicTV.FindChild("icon").GetComponent<UISprite>().enabled = show;
		basicTV.FindChild("text").GetComponent<UILabel>().enabled = show;
	}
	
	public bool Send()
	{
		bool suc = true;
		// Every field is checked before returning, so all empty fields show their tips at once.
		if(m_inputName != null && m_inputName.text.Length == 0)
		{
			ShowTips("Tips_name", true);
			suc = false;
		}
		else if( m_inputName != null) 
		{
			ShowTips("Tips_name", false);
		}
		
		if(m_inputContent.text.Length == 0)
		{
			ShowTips("Tips_content", true);
			suc = false;
		}
		else 
		{
			ShowTips("Tips_content", false);
		}
		
		if(m_inputTitle.text.Length == 0)
		{
			ShowTips("Tips_title", true);
			suc = false;
		}
		else 
		{
			ShowTips("Tips_title", false);
		}
		
		if(!suc)
		{
			return false;
		}
		
		SFSObject paramObject = new SFSObject();
		
		// roleName is sent only when the form has a name input.
		if(m_inputName != null)
		{
			paramObject.PutUtfString("roleName", m_inputName.text);
		}		
		paramObject.PutUtfString("content", m_inputContent.text);		 
		paramObject.PutUtfString("title", m_inputTitle.text);
		
		_System.netWorld.Sendqestion("Email.sendMail", paramObject, false);
		
		return true;
	}
	
}
