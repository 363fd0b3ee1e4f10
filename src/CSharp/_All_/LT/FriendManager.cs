/*
 * Keeps the friend screen's data and drives its tabs. Server replies fill one of three cached
 * lists (friends, incoming requests, recommendations) through SetList. m_list_type records which
 * list is active, and UpdateShowList hands that list to the List_UI child for drawing. Actions
 * that take a row position (chat, visit) resolve it against the same active list, so the list and
 * its type must stay unchanged between drawing and clicking. A polling coroutine moves the
 * weak-guide arrow according to the tab recorded in state and setps.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;


public class FriendManager : MonoBehaviour {

    public static string MAIN_UI = "Main_UI";
    public static string LIST_UI = "List_UI";

	// Use this for initialization
	void Start () {
        // The label lookups below assume Main_UI has Count and Request_Count children;
        // UpdateCurrentData writes into these cached labels later.
        StartCoroutine(SetWeakGuide());  //添加弱引导
        m_friend_count_label = transform.FindChild(MAIN_UI).FindChild("Count").GetComponent<UILabel>();
        m_request_count_label = transform.FindChild(MAIN_UI).FindChild("Request_Count").GetComponent<UILabel>();
    }

    /// <summary>
    /// Shown as the denominator of the friend counter; replaced whenever a friend-list reply
    /// carries a "max" key.
    /// </summary>
    public int m_maxFriendCount = 30;
    public UICheckbox m_checkboxRecommend;

    /// <summary>
    /// The three lists are created once and refilled in place, so List_UI keeps a live reference to
    /// whichever one it was last given.
    /// </summary>
    ArrayList m_friend_list = new ArrayList();
    ArrayList m_request_list = new ArrayList();
    ArrayList m_recommend_list = new ArrayList();


    public UILabel m_clearRequest;
    //刪除请求按钮
    public Transform clearBtn;
    //同意/拒绝请求按钮
    public Transform applyBatchBtn;
    //批量申请好友按钮
    public Transform sendRequestBatchBtn;
    //换 一 批按钮
    public Transform getOtherBtn;

    public BoxCollider collider_bottom_button;

    /// <summary>
    /// Starts as unknown, so getCurrentList returns null and RereshList sends nothing until a list
    /// reply or SetListType sets a type.
    /// </summary>
    private List_Type m_list_type = List_Type.unknown;


    private UILabel m_friend_count_label;
    private UILabel m_request_count_label;

    /// <summary>
    /// Always empties the target list first, so a reply without a "list" array leaves it empty
    /// rather than stale.
    /// </summary>
    public void SetList(ArrayList list, ISFSObject sfs)
    {
        ISFSArray sfsList = sfs.GetSFSArray("list");

        list.Clear();

        if (sfsList == null)
        {
            return;
        }

        foreach (SFSObject item in sfsList)
        {
            Friend_Info info = new Friend_Info();
            info.roleId = item.GetInt("roleId");
            // The head id arrives as a string and is parsed, so int.Parse throws if the value is
            // not numeric.
            info.head = int.Parse(item.GetUtfString("head"));
            info.type = item.GetInt("type");
            info.sex = item.GetInt("sex");
            info.name = item.GetUtfString("name");
            info.level = item.GetInt("level");
            info.countryId = item.GetInt("countryId");
            info.userId = item.GetInt("userId");
            info.isOnlined = item.GetBool("isonlined");
            // A null account marks an entry whose chat account has not been fetched yet;
            // ChatToUser asks the server for it in that case.
            if (item.ContainsKey("userAccount"))
            {
               info.userAccount = item.GetUtfString("userAccount");
            }
            else
            {
               info.userAccount = null;
            }

            list.Add(info);
        }

    }

    /// <summary>
    /// The clear and batch-answer buttons are enabled only for the request list, and the
    /// batch-invite and next-batch buttons only for the recommend list; for any other type all four
    /// are disabled.
    /// </summary>
    public void SetListType(List_Type type)
    {
        m_list_type = type;
        //删除请求
        bool clear = (List_Type.request == m_list_type);
        UISystemManager.uiManager.set_enable(clearBtn,clear);
        //同意拒绝批量
        UISystemManager.uiManager.set_enable(applyBatchBtn, clear);

        //批量邀请按钮
        UISystemManager.uiManager.set_enable(sendRequestBatchBtn, List_Type.recommend == m_list_type);
        //换一批按钮
        UISystemManager.uiManager.set_enable(getOtherBtn, List_Type.recommend == m_list_type);
    }

    public List_Type GetListType()
    {
        return m_list_type;
    }

    /// <summary>
    /// Setting the type here does not toggle the buttons; UpdateShowList does that when the list is
    /// drawn.
    /// </summary>
    public void SetFriendList(ISFSObject sfs)
    {
        SetList(m_friend_list, sfs);
        m_list_type = List_Type.friend;

        // With no friends, a tip asset is placed under the List_UI panel.
        if (m_friend_list.Count == 0)
        {
            Transform temp = (transform.FindChild(LIST_UI));
            UIManager.CreateAssestUnique("UI/Friend/NoFrindTips", string.Empty,temp);
        }

        if (sfs.ContainsKey("max"))
        {
        m_maxFriendCount =  sfs.GetInt("max");
        }
    }

    public void SetRequestList(ISFSObject sfs)
    {
        SetList(m_request_list, sfs);
        m_list_type = List_Type.request;
    }

    public void SetRecommendList(ISFSObject sfs)
    {
        SetList(m_recommend_list, sfs);
        m_list_type = List_Type.recommend;
    }

    /// <summary>
    /// Leaves the request list active but empty, so the next UpdateShowList draws no rows.
    /// </summary>
    public void ClearRequestList()
    {
        m_request_list.Clear();
        m_list_type = List_Type.request;
    }


    /// <summary>
    /// For an unknown type it returns before touching buttons or rows.
    /// </summary>
    public void UpdateShowList()
    {
        ArrayList list = null;
        switch (m_list_type)
        {
            case List_Type.friend:
                list = m_friend_list;
                break;
            case List_Type.request:
                list = m_request_list;
                break;
            case List_Type.recommend:
                list = m_recommend_list;
                break;
            default:
                return;
        }

      
        //删除请求
        bool clear = (List_Type.request == m_list_type);
        UISystemManager.uiManager.set_enable(clearBtn, clear);
        //同意拒绝批量
        UISystemManager.uiManager.set_enable(applyBatchBtn, clear);

        //批量邀请按钮
        UISystemManager.uiManager.set_enable(sendRequestBatchBtn, List_Type.recommend == m_list_type);
        //换一批按钮
        UISystemManager.uiManager.set_enable(getOtherBtn, List_Type.recommend == m_list_type);



        // List_UI receives the list reference, not a copy, and its row positions are the indexes
        // used later by ChatToUser and VisitFriend.
        transform.FindChild(LIST_UI).GetComponent<List_UI>().SetList(list, m_list_type);
        transform.FindChild(LIST_UI).GetComponent<List_UI>().UpdateShowList();
    }

    /// <summary>
    /// Destroys only the first child whose name is not Main_UI, which is the currently loaded tab
    /// panel, and then stops.
    /// </summary>
    public void DeleteChild()
    {
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform trans = transform.GetChild(i);
            if (trans.name != MAIN_UI)
            {
                // Blanking the name first keeps FindChild(LIST_UI) from matching this panel if its
                // removal is deferred.
                trans.name = string.Empty;
                UISystemManager.uiManager.DestroyResources(trans.gameObject);

                return;
            }
        }
    }

    /// <summary>
    /// Re-requests the active list; the reply is expected to refill it through the matching
    /// Set...List method.
    /// </summary>
    public void RereshList()
    {
        if (m_list_type == List_Type.friend)
        {
            _System.netWorld.SendQuestionScenceInfo("Friend.getFriendList");
        }
        else if (m_list_type == List_Type.recommend)
        {
            _System.netWorld.SendQuestionScenceInfo("Friend.getRecommendList");
        }
        else if (m_list_type == List_Type.request)
        {
            _System.netWorld.SendQuestionScenceInfo("Friend.getRequestList");
        }
    }

    /// <summary>
    /// For example, friendCount 12 with the default maximum gives "12/30"; the request count is
    /// shown on its own.
    /// </summary>
    public void UpdateCurrentData(ISFSObject result)
    {
        int friend_count = result.GetInt("friendCount");
        int request_count = result.GetInt("requestCount");

        m_friend_count_label.text = friend_count + "/" + m_maxFriendCount;
        m_request_count_label.text = string.Empty + request_count;
    }

    public enum List_Type
    {
        unknown = 0,
        friend = 1,
        request = 2,
        recommend = 3
    };

    public class Friend_Info
    {
        public int head;
        public int type;
        public int sex;
        public string name;
        public int level;
        public int countryId;
        public int roleId;
        public int userId;
        public bool isOnlined;
        public string userAccount = null;
    }


    /// <summary>
    /// Returns the same list UpdateShowList would draw, or null for unknown.
    /// </summary>
    ArrayList getCurrentList()
    {
        switch(m_list_type)
        {
            case List_Type.friend:
                return m_friend_list;
            case List_Type.recommend:
                return m_recommend_list;
            case List_Type.request:
                return m_request_list;
        }
        
        return null;
    }

    /// <summary>
    /// Handles the server answer to the chat request sent by ChatToUser: pos and userAccount must
    /// both be present, and pos must still index the active list.
    /// </summary>
    public void OnResponseChatToUser(ISFSObject result)
    {
        if (!result.ContainsKey("pos") || !result.ContainsKey("userAccount"))
        {
            UISystemManager.uiManager.MessageBox(transform, "非法参数");
            return;
        }
        int pos = result.GetInt("pos");
        string userAccount = result.GetUtfString("userAccount");
        ArrayList list = getCurrentList();
        if (list == null || pos >= list.Count || userAccount==string.Empty)
        {
            UISystemManager.uiManager.MessageBox(transform, "非法参数2");
            return;
        }

        Friend_Info info = (Friend_Info)list[pos];
        // Caching the account on the entry makes the ChatToUser call below take the branch that
        // opens the chat directly.
        info.userAccount = userAccount;
        ChatToUser(pos);
    }

    /// <summary>
    /// Only 2 gives the female mark; every other value, including 0, gives the male mark.
    /// </summary>
    public static string getSexMark(int sex) //获得性别标记
    {
        if (sex == 2) return "♀";
        else return "♂";
    }

    /// <summary>
    /// Works in two phases: without a known account it asks the server and stops; with one it opens
    /// the chat window.
    /// </summary>
    public void ChatToUser(int pos)
    {
        ArrayList list = getCurrentList();
        if (list == null || pos >= list.Count)
        {
            UISystemManager.uiManager.MessageBox(transform, "非法参数2");
            return;
        }

        Friend_Info info = (Friend_Info)list[pos];

        if (info.userAccount == null)
        {
            // pos is sent so the reply can name the same row; it is only meaningful if the active
            // list has not changed before the reply arrives.
            SFSObject sfsPush = new SFSObject();
            sfsPush.PutInt("pos", pos);
            sfsPush.PutInt("userId", info.userId);
            _System.netWorld.Sendqestion("Friend.chatToUser", sfsPush, false);
            return;
        }


        sender send = new sender();
        send.userAccount = info.userAccount;
        send.sexal = getSexMark(info.sex);
        send.userroleId = info.roleId;
        send.userid = info.userId;
        send.name = info.name;
        // GetCountryName yields a key that countryid_to_country_string turns into a display name.
        send.contry = countryid_to_country_string(_System.pubElemt.GetCountryName(info.countryId));
        UISystemManager.uiManager.Friend_to_Chat(send, transform);
    }

    /// <summary>
    /// Maps "shu", "wu" and "wei" to their display names; any other value gives an empty string.
    /// </summary>
    public string countryid_to_country_string(string id)
    {
        string country = string.Empty;
        switch (id) //国家
        {
            case "shu":
                country = "蜀";
                break;
            case "wu":
                country = "吴";
                break;
            case "wei":
                country = "魏";
                break;
        }
        return country;
    }

    /// <summary>
    /// Beyond sending the visit request, it clears the current scene's boss and asks for the
    /// visited user's lucky tree by userId.
    /// </summary>
    public void VisitFriend(int pos)
    {
        ArrayList list = getCurrentList();
        if (list == null || pos >= list.Count)
        {
            UISystemManager.uiManager.MessageBox(transform, "非法参数2");
            return;
        }

        Friend_Info info = (Friend_Info)list[pos];

        SFSObject sfsPush = new SFSObject();
        sfsPush.PutInt("friendRoleId", info.roleId);
        sfsPush.PutInt("friendUserId", info.userId);
        _System.netWorld.Sendqestion("Friend.visitFriend", sfsPush, true);
        _System.scence.DestroyBoss();
        _System.scence.Resoure.RequestOtherLuckyTree(info.userId);
    }

	/// <summary>
	/// Re-runs itself every 0.1 seconds while the weak guide is on. setps records which arrow is
	/// shown (0 recommend tab, 1 add-friend button of an open option box, 2 batch-invite button, -1
	/// none), so SetArrow is called only when the target changes.
	/// </summary>
	IEnumerator SetWeakGuide()   //添加弱引导显示
	{
		// When the guide is off it exits at once without hiding the arrow.
		if(!WeakGuide.isWeakGuide) yield break;
		yield return new WaitForSeconds (0.1f);
		
		Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
		WeakGuide w = weak_.GetComponent<WeakGuide>();
		switch(WeakGuide.weakType){				
		case eWeakGuideType.eWeak_1:{
			Transform friend_ = transform.FindChild("Main_UI/Switch_Btn_Recommend");
			Transform friendList_ = transform.FindChild("List_UI/List");
			if(state == "Friend"){
				if(setps != 0){
					w.SetArrow(friend_.position,w.strDes[4],eArrowType.right,0);
					setps = 0;
				}
			}else if(state == "Recommend"){
				// With an empty recommend list there is nothing to add, so the arrow is hidden.
				if(friendList_.GetChildCount()>0){
				// An open option box takes priority; otherwise the arrow points at the
				// batch-invite button.
				Transform opp_ = transform.FindChild("List_UI/Option_Box_Request(Clone)/Btn_Add_Friend");
				if(opp_ != null){
					if(setps != 1){
						w.SetArrow(opp_.position,w.strDes[4],eArrowType.right,-44);
						setps = 1;
					}
				}else{
					if(setps != 2){
						w.SetArrow(sendRequestBatchBtn.position,w.strDes[4],eArrowType.left);
						setps = 2;
					}
				}
				}else{
					w.SetArrowEnable(false);
					setps = -1;
				}
			}else{
			setps = -1;
			w.SetArrowEnable(false);
			}
		}break;
		// Any other guide type hides the arrow and ends polling, because this branch skips the
		// restart below.
		default:
		w.SetArrowEnable(false);
			yield break;
		}
		StartCoroutine(SetWeakGuide());
	}

    /// <summary>
    /// Each tab switch removes the old panel, loads the new one and records state for the weak
    /// guide; list tabs also request fresh data from the server.
    /// </summary>
    void Switch_Btn_Friend()
    {
        DeleteChild();
        UISystemManager.uiManager.GetLoadUI(gameObject.name, transform,"List_UI");
        _System.netWorld.SendQuestionScenceInfo("Friend.getFriendList");

        // The bottom collider is enabled only on the Recommend and Request tabs.
        collider_bottom_button.enabled = false;
		state = "Friend";
    }

    void Switch_Btn_Invite()
    {
        DeleteChild();
        UISystemManager.uiManager.GetLoadUI(gameObject.name, transform, "Invite_UI");
         // Marking the type unknown makes list-based actions and RereshList do nothing while the
         // invite panel is shown.
         UISystemManager.uiManager.friendUI.SetListType(List_Type.unknown);
        collider_bottom_button.enabled = false;
		state = "Invite";
    }

    void Switch_Btn_Recommend()
    {
        DeleteChild();
        UISystemManager.uiManager.GetLoadUI(gameObject.name, transform, "List_UI");
        _System.netWorld.SendQuestionScenceInfo("Friend.getRecommendList");

        collider_bottom_button.enabled = true;
		state = "Recommend";
    }

    void Switch_Btn_Request()
    {
        DeleteChild();
        UISystemManager.uiManager.GetLoadUI(gameObject.name, transform, "List_UI");
         _System.netWorld.SendQuestionScenceInfo("Friend.getRequestList");
        collider_bottom_button.enabled = true;
		state = "Request";
    }

    void NoFrindTips()
    {
            // Switches the tab manager to its item 3.
            GetComponent<TabManager_h>().ClickItem(3);
    }

    /// <summary>
    /// Sends the roleId and userId of every cached recommendation in one "list" array; an empty
    /// cache sends an empty array.
    /// </summary>
    void SendRequestBatch()
    {
        ISFSArray array = new SFSArray();
        for (int i = 0; i < m_recommend_list.Count; i++)
        {
            Friend_Info info = (Friend_Info)m_recommend_list[i];
            SFSObject item = new SFSObject();
            item.PutInt("roleId", info.roleId);
            item.PutInt("userId", info.userId);
            array.AddSFSObject(item);
        }

        SFSObject sfsPush = new SFSObject();
        sfsPush.PutSFSArray("list", array);
        _System.netWorld.Sendqestion("Friend.sendRequestBatch", sfsPush, false);
    }

	/// <summary>
	/// Read by SetWeakGuide; set by the Switch_Btn methods to "Friend", "Invite", "Recommend" or
	/// "Request".
	/// </summary>
	string state = "Friend";
	int setps = -1;
}
