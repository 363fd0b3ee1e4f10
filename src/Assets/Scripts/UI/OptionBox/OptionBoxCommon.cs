/*
 * Drives the friend option popup. Its buttons carry this same component: a click picks a method
 * name from the button's own name and sends it to the parent, whose copy holds the target's name
 * and ids set by SetData. UpdateData redraws the title and the add, delete and visit buttons from
 * that state. Each action sends an SFSObject request with the stored ids, and Close then destroys
 * the popup and clears uiManager.OptionBoxSaveData.
 */
using UnityEngine;

public class OptionBoxCommon : MonoBehaviour {

	public enum OptionType
	{
		NOT_FRIEND = 0,
		IS_FRIEND
	}

    /// <summary>
    /// SetData(SaveData, ...) copies the name, ids and enableVisit from this holder but not parent.
    /// </summary>
    public class SaveData
    {
        public Transform parent;
        public string name;
        public int userId;
        public int roleId;
        public bool enableVisit;
    }

	public UILabel			Lable_Title;
	public UISprite			Sprite_Visit_Bg;
	public Transform		Tran_Visit;

	public UISlicedSprite	SSprite_Add_Icon;
	public UISprite			Sprite_Add_Text;
	public UISlicedSprite	SSPrite_Del_Icon;
	public UISprite			Sprite_Del_Text;

	public Transform		Tran_Add;
	public Transform		Tran_Del;
	
	private string 			m_name = string.Empty;
	private int				m_userId;
	private int				m_roleId;
	private int				m_pos = -1;
	private OptionType		m_optionType;
    private bool            m_enableVisit = true;

	// Use this for initialization
	void Start() {
		
	}
	
	/// <summary>
	/// SendMessage is called with default options, so a parent without the named method triggers
	/// Unity's missing-receiver error.
	/// </summary>
	void OnClick()
	{
		switch(transform.name)
		{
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
		}
	}

    /// <summary>
    /// Defaults enableVisit to true. SetData only stores values, so UpdateData must run afterwards
    /// for the display to change.
    /// </summary>
    public void SetData(string name, int userId, int roleId, OptionType type)
    {
        SetData(name, userId, roleId, type, true);
    }

    public void SetData(string name, int userId, int roleId, OptionType type, bool enableVisit)
    {
        m_name = name;
        m_userId = userId;
        m_roleId = roleId;
        m_optionType = type;
        m_enableVisit = enableVisit;
    }

    public void SetData(SaveData data, OptionType type)
    {
        m_name = data.name;
        m_userId = data.userId;
        m_roleId = data.roleId;
        m_optionType = type;
        m_enableVisit = data.enableVisit;
    }

	public void UpdateData()
	{
		string str_title = string.Empty;
		switch(m_optionType)
		{
		case OptionType.NOT_FRIEND:
			str_title = "还不是你的好友！";
			break;
		case OptionType.IS_FRIEND:
			str_title = "已经是你的好友！";
			break;
		}

		// The title is the name in 【】 followed by the text for the option type; an OptionType with
		// no case leaves that text empty.
		Lable_Title.text = "【" + m_name + "】" + str_title;
		// Disabling the BoxCollider stops the visit button from receiving clicks while it shows
		// the visit_un sprite.
		if(m_enableVisit)
		{
			Sprite_Visit_Bg.spriteName = "visit";
			Tran_Visit.GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			Sprite_Visit_Bg.spriteName = "visit_un";
			Tran_Visit.GetComponent<BoxCollider>().enabled = false;
		}
		
		// Exactly one of add and delete is visible and clickable: IS_FRIEND shows delete, and any
		// other type shows add.
		if(m_optionType == OptionType.IS_FRIEND)
		{
            //means  already friend  
            SSprite_Add_Icon.enabled = false;
			Sprite_Add_Text.enabled = false;
			Tran_Add.GetComponent<BoxCollider>().enabled = false;

			SSPrite_Del_Icon.enabled = true;
			Sprite_Del_Text.enabled = true;
			Tran_Del.GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
            //means  not friend  add 
            SSprite_Add_Icon.enabled = true;
			Sprite_Add_Text.enabled = true;
			Tran_Add.GetComponent<BoxCollider>().enabled = true;
			
			SSPrite_Del_Icon.enabled = false;
			Sprite_Del_Text.enabled = false;
			Tran_Del.GetComponent<BoxCollider>().enabled = false;
		}
	}

	public void SendAddFriend()
	{	
		Sfs2X.Entities.Data.SFSObject obj = new Sfs2X.Entities.Data.SFSObject();
		obj.PutInt("userId", m_userId);
		obj.PutInt("roleId", m_roleId);
		_System.netWorld.Sendqestion("Friend.sendAddRequest", obj); 
		Close ();
	}

	/// <summary>
	/// The boss check uses ScenceManager's static access-friend ids, not this popup's ids. The boss
	/// and its info UI are torn down before the private-chat request is sent.
	/// </summary>
	public void ChatToFriend()
	{
        if (_System.gamedate.isShowBoss(ScenceManager.accessfrienduserID, ScenceManager.accessfriendroleID))
        {
            _System.scence.DestroyBoss();
            if (UISystemManager.uiManager.bossInfoUI != null)
            {
                Destroy(UISystemManager.uiManager.bossInfoUI.gameObject);
            }
        }

		Sfs2X.Entities.Data.SFSObject obj = new Sfs2X.Entities.Data.SFSObject();
		obj.PutInt("userId", m_userId);
		obj.PutInt("roleId", m_roleId);
		_System.netWorld.Sendqestion("Chat.getPrivateChatInfo", obj); 	
		_System.battle.showRole.DestroyShoeRoleMod();  
		Close ();
	}
	 
	public void DeleteFriend()
	{
        Sfs2X.Entities.Data.SFSObject obj = new Sfs2X.Entities.Data.SFSObject();
		obj.PutInt("roleId", m_roleId);
        // If a Visit_UI child exists under uiManager, the delete also drops the shown role model
        // and requests the friend list again; otherwise only the delete request is sent.
        if (UISystemManager.uiManager.transform.FindChild("Visit_UI") != null)
        {
            UISwitchLoading.g_bNotCloseOnce = 2;
            _System.netWorld.Sendqestion("Friend.deleteFriend", obj, true);
            _System.battle.showRole.DestroyShoeRoleMod();  
            _System.netWorld.SendQuestionScenceInfo("Friend.getFriendList", true);
        }
        else
        {
            _System.netWorld.Sendqestion("Friend.deleteFriend", obj);
        }
		Close ();
	}

	public void VisitFriend()
	{
		Sfs2X.Entities.Data.SFSObject obj = new Sfs2X.Entities.Data.SFSObject();
		// The visit request uses the keys friendUserId and friendRoleId, unlike the userId and
		// roleId keys used by add and chat. The lucky tree request takes the user id only.
		obj.PutInt("friendUserId", m_userId);
		obj.PutInt("friendRoleId", m_roleId);
		_System.netWorld.Sendqestion("Friend.visitFriend", obj); 
		_System.scence.DestroyBoss ();
		_System.scence.Resoure.RequestOtherLuckyTree(m_userId);
		Close ();
	}

	/// <summary>
	/// Every action method and the BG_Option click end here.
	/// </summary>
	public void Close() {
		UISystemManager.uiManager.DestroyResources (gameObject);
        UISystemManager.uiManager.OptionBoxSaveData = null;
	}
}
