/*
 * Drives the chat window. It sends incoming server chat payloads either to announcement banners or
 * to the visible message list, builds outgoing chat requests, and switches between the world,
 * legion and private tabs. Incoming messages enter through outset. A message for a tab that is not
 * showing goes to the shared _System.chatDate store; otherwise it is formatted through the
 * ChatDate component and shown as a row cloned from the copy template under list. Set_chattype
 * rebuilds list from the stored message dictionaries, then lays out the input line through
 * change_sendType. The private target lives in the info field, which link_click and make_friend
 * overwrite through setinfo.
 */
using System;
using Sfs2X.Entities.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatManager:MonoBehaviour
{
	/// <summary>
	/// Parent of the message rows; it carries the UIPanel whose clip range scrolls and the UIGrid
	/// that lays the rows out.
	/// </summary>
	[SerializeField]private Transform list;
	/// <summary>
	/// Template row cloned once per shown message; Set_chatitem expects it to have tex, more, more2
	/// and link children.
	/// </summary>
	[SerializeField]private Transform copy;
    [SerializeField]
    private Transform choose_friend;
	/// <summary>
	/// Tab now shown; in_true_channal compares its integer value directly with server channel
	/// numbers.
	/// </summary>
	public Chat_Type _ChatType;
	public UILabel send_tx;
	public UILabel out_tx;
	public UILabel send_name;
	public int reader_id ;

	public int mes_count;

    public UILabel windows_box;
    public Transform win_pan;
    private ChatDate cdate;

    /// <summary>
    /// NGUI color tags put in front of label text; pink is used as the prefix of the private-target
    /// label in change_sendType.
    /// </summary>
    private string nomal="[000000]";
	private string green = "[119311]";
	private string blue="[00aeef]";
	private string yellow="[FFF200]";
    private string orange = "[c4730a]";
	private string pink = "[ff3380]";
	private string zi="[00067f]";
	private string grey="[CCCCCC]";
	private string xian="[CCCCCC]______________________________________________________________________[-]\n";
	private string link_xian="__________";

	/// <summary>
	/// Clip range restored on every tab switch, in NGUI order: centre x, centre y, width, height.
	/// </summary>
	Vector4 ui_p_save_pos = new Vector4(-75.8f,-4.9f,800f,441.45f);

	/// <summary>
	/// Current private-chat target; its sender_info supplies the reader of outgoing private
	/// messages and the sender fields of the local user's own private messages.
	/// </summary>
	name_link info=new name_link();

	ArrayList world_mes = new ArrayList();

	void Awake()
	{
        // Defaults to the world tab before Start checks it.
        _ChatType = Chat_Type.world;
	}
	// Use this for initialization
	void Start ()
	{

        // Any child named WorldBossInfoUI under the UI root is destroyed when chat starts.
        if (UISystemManager.uiManager.transform.FindChild("WorldBossInfoUI"))
        {
            Destroy(UISystemManager.uiManager.transform.FindChild("WorldBossInfoUI").gameObject);
        }
		// ChatDate must sit on the same GameObject; the SendChatMessage overloads that take text
		// use it to format messages.
		cdate = GetComponent<ChatDate>();
        // The world tab is drawn only if stored world messages exist.
        if (_System.chatDate.world_mesage.Count > 0 && _ChatType == Chat_Type.world)
        {
            Set_chattype(Chat_Type.world, transform, "world");
        }
        // Unread counters from the shared store turn on the tab badges.
        if (_System.chatDate.private_new_num > 0)
        {
            show_new_chat(Chat_Type.Private);
        }
        if (_System.chatDate.legion_new_num > 0)
        {
            show_new_chat(Chat_Type.legion);
        }
	}
    /// <summary>
    /// Turns on the unread badge for the legion or private tab and writes its counter; any other
    /// type does nothing.
    /// </summary>
    public void show_new_chat(Chat_Type type)
    {
        switch (type)
        {
            case Chat_Type.legion:
                Transform legion_warm=transform.FindChild("legion_warm");
                legion_warm.FindChild("legion_warm").GetComponent<UISprite>().enabled=true;
                legion_warm.FindChild("Label").GetComponent<UILabel>().text=_System.chatDate.legion_new_num.ToString();
                break;
            case Chat_Type.Private:
                Transform private_warm=transform.FindChild("private_warm");
                private_warm.FindChild("private_warm").GetComponent<UISprite>().enabled=true;
                private_warm.FindChild("Label").GetComponent<UILabel>().text=_System.chatDate.private_new_num.ToString();
                break;
        }
    }
    /// <summary>
    /// Reverse of show_new_chat: hides the badge sprite and empties the counter label.
    /// </summary>
    public void delete_new_chat(Chat_Type type)
    {
        switch (type)
        {
            case Chat_Type.legion:
                Transform legion_warm = transform.FindChild("legion_warm");
                legion_warm.FindChild("legion_warm").GetComponent<UISprite>().enabled = false;
                legion_warm.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                break;
            case Chat_Type.Private:
                Transform private_warm = transform.FindChild("private_warm");
                private_warm.FindChild("private_warm").GetComponent<UISprite>().enabled = false;
                private_warm.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                break;
        }
    }
    public void setinfo(name_link _info)
    {
        info = _info;
    }
    public name_link get_info()
    {
        return info;
    }
    /// <summary>
    /// Feeds a locally built system-channel payload through outset with no server round trip. The
    /// payload targets only area 1, and its long multi-line content takes the truncation path in
    /// Set_chatitem.
    /// </summary>
    void set()
    {
        ISFSObject Object = new SFSObject();

        ISFSArray array = new SFSArray();
        array.AddInt(1);

        Object.PutSFSArray("area", array);
        Object.PutInt("channel", 1);
        Object.PutUtfString("content", "【系统】你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么\n你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么你么\n你么你么你么你么你么你么你么你么你么你么你么你\n你么你么你么你么你么你么你么你么你么你么你么你\n你么你么你么你么你么你么你么你么你么你么你么你你么你么你么你么你么你么你么你么你么");
        outset(Object);
    }
    /// <summary>
    /// Removes every newline; used for the area 2 banner.
    /// </summary>
    string repace_n(string tx)
    {
        string str=tx.Replace("\n", string.Empty);
        return str;
    }
    /// <summary>
    /// Each entry in area picks a destination. 1 marks the message for the chat list, 2 sends a
    /// newline-free copy to Set_ann1, and 3 sends mes to Set_ann2. Because case 2 rewrites mes,
    /// order matters: area [2,3] gives Set_ann2 the stripped text, while [3,2] gives it the
    /// original. Other values are ignored.
    /// </summary>
    public void outset(ISFSObject result)
    {
        ISFSArray array = result.GetSFSArray("area");
        int lenght = array.Count;
        int[] arr = new int[lenght];
        for (int i = 0; i < lenght; i++)
        {
            arr[i] = array.GetInt(i);
        }
        bool isshow = false;
        string mes = result.GetUtfString("content");
        for (int i = 0; i < arr.Length; i++)
        {
            int area = arr[i];
            switch (area)
            {
                case 1:
                    isshow=true;
                    break;
                case 2:
                    mes=repace_n(mes);
                    UISystemManager.uiManager.AnnouncementUI.Set_ann1(mes);
                    break;
                case 3:
                    UISystemManager.uiManager.AnnouncementUI.Set_ann2(mes);
                    break;
            }

        }
        // Without area 1 the message goes to banners only and never reaches the list or the store.
        if (isshow == false)
        {
            return;
        }

        int channal = result.GetInt("channel");
        sender info = new sender();
        // Read again from the payload, so the list keeps newlines even after case 2 stripped mes.
        string mess = result.GetUtfString("content");
        // A message for a tab that is not showing goes to the shared ChatDate store instead of
        // being drawn.
        if (!in_true_channal(channal))
        {
            _System.chatDate.outset(result);
        }
        else
        {
            // System messages on channel 1 carry no sender object, so this block is skipped for
            // them.
            if (channal != 1)
            {
                ISFSObject sender_info = result.GetSFSObject("sender");
                int id = _System.gamedate.GetMainDate().userId;
                // Here sender_info is the payload's SFS object, and info is a new sender that
                // hides the field; this.info is the current private target. When the sender of a
                // private message is the local user, the fields are copied from that target, so
                // the row names the person it was sent to.
                if (channal == 4 && sender_info.GetInt("userId") == id)
                {
                    info.own_mes=true;
                    info.userid = this.info.sender_info.userid;
                    info.account = this.info.sender_info.userAccount;
                    info.roleid = this.info.sender_info.roleid;
                    info.name = this.info.sender_info.name;
                    info.contry = this.info.sender_info.contry;
                    info.userAccount = this.info.sender_info.userAccount;
                    info.userroleId = this.info.sender_info.userroleId;
                    info.sexal = this.info.sender_info.sexal;
                    info.legion = this.info.sender_info.legion;
                }
                else
                {
                    info.own_mes=false;
                    info.userid = sender_info.GetInt("userId");
					info.account = sender_info.GetUtfString("userAccount");
                    info.roleid = sender_info.GetInt("userRoleId");
                    info.name = sender_info.GetUtfString("userRoleName");
					info.contry = sender_info.GetUtfString("contryName");
					info.userAccount = sender_info.GetUtfString("userAccount");
					info.userroleId = sender_info.GetInt("userRoleId");
					info.legion = sender_info.GetUtfString("legionName");
                    // Gender 1 maps to the male symbol; any other value, including 0, maps to the
                    // female symbol.
                    int sex = sender_info.GetInt("gender");
                    if (sex == 1)
                    {
                        info.sexal = "♂";
                    }
                    else
                    {
                        info.sexal = "♀";
                    }
                }
            }
            name_link c_info = new name_link();
            Chat_Type type = channal_to_type(channal);
            c_info.type = change_type(type);
            c_info.sender_info = info;
            // For channel 1 the default sender built above is replaced by null before the row is
            // made.
            if (channal == 1)//系统信息
            {
                c_info.sender_info=null;
            }
            SendChatMessage(mess, c_info.sender_info, channal);
        }
    }
    /// <summary>
    /// Maps a tab to the name given to each row's link child, which link_click.OnClick switches on;
    /// the system tab and any unknown tab share world_name.
    /// </summary>
    link_type change_type(Chat_Type _ChatType)
    {
        switch (_ChatType)
        {
            case Chat_Type.system:
            case Chat_Type.world:
                return link_type.world_name;
            case Chat_Type.legion:
                return link_type.legion_name;
            case Chat_Type.Private:
                return link_type.private_name;
            default:
                return link_type.world_name;
        }
    }
    /// <summary>
    /// Channels 1 to 4 map to system, world, legion and private; any other number falls back to
    /// system.
    /// </summary>
    Chat_Type channal_to_type(int channal)
    {
        Chat_Type type=Chat_Type.system;
        switch (channal)
        {
            case 1:type=Chat_Type.system;
                break;
            case 2:type=Chat_Type.world;
                break;
            case 3:type=Chat_Type.legion;
                break;
            case 4:type=Chat_Type.Private;
                break;
        }
        return type;
    }
    /// <summary>
    /// Same mapping as change_type, but from a raw channel; it picks the store list in
    /// save_chat_mes, so system and world messages share one list.
    /// </summary>
    link_type channal_to_link(int channal){
        switch (channal)
        {
            case 1:
            case 2:
                return link_type.world_name;
            case 3:
                return link_type.legion_name;
            case 4:
                return link_type.private_name;
            default:
                return link_type.world_name;
        }
    }

    /// <summary>
    /// Drops only the oldest entry on each call, so a list of 105 shrinks to 104, not 100; a list
    /// of 100 or fewer is untouched.
    /// </summary>
    void ReMoveMessage(ArrayList messages)
	{
		if (messages.Count > 100)
		{
			messages.RemoveAt(0);
		}
	}
    /// <summary>
    /// The world tab also accepts system channel 1; every other tab matches only when its integer
    /// value equals the channel. Example: the world tab with channel 1 gives true, and the legion
    /// tab with channel 2 gives false.
    /// </summary>
    bool in_true_channal(int channal)
    {
        if (_ChatType == Chat_Type.world)
        {
            if (channal == 1 || channal == 2)
            {
                return true;
            }
        }
        if ((int)_ChatType == channal)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Switches tabs and redraws from the stored messages. _tran must have children named world,
    /// legion and private, and name must be one of them.
    /// </summary>
    public void Set_chattype(Chat_Type _type,Transform _tran,string name)
    {
        _ChatType = _type;
        // Destroy only takes effect at the end of the frame, so DetachChildren is what empties
        // list at once. Without it, the childCount checks in Set_chatitem and SendChatMessage
        // would still count the old rows.
        for (int i = 0; i < list.GetChildCount(); i++)
        {
            Transform tran = list.GetChild(i);
            Destroy(tran.gameObject);
        }
        list.DetachChildren();
        delete_choose(_tran,name);
        // Scroll position and clip window go back to their starting values because Set_chatitem
        // shifts both for each added row.
        list.localPosition = new Vector3(7.42f, 0f, -2f);
        list.GetComponent<UIPanel>().clipRange = ui_p_save_pos;
        send_tx.text = string.Empty;
        // Rebuilds the rows for the new tab, then lays out the input line.
        SendChatMessage();
        change_sendType();
    }
    /// <summary>
    /// World and legion hide the target label and give the input the full 569 width. Private shows
    /// the target label, moves the input right by the label width times 31, and narrows it to 360.
    /// In every case the typed text is cleared.
    /// </summary>
    public void change_sendType()
    {
        Vector3 w = send_name.relativeSize;
        Vector3 bieliang=send_tx.transform.localPosition;
        switch (_ChatType)
        {
            case Chat_Type.world:
            case Chat_Type.legion:
                send_name.enabled = false;
                send_tx.transform.localPosition = new Vector3(8f, bieliang.y, bieliang.z);
                send_tx.lineWidth = 569;
                UISystemManager.uiManager.set_enable(choose_friend,false,true);
                break;
            case Chat_Type.Private:
                // A null target shows an empty name between the brackets, so the private tab can
                // open before anyone is chosen.
                if(info.sender_info==null){
                    send_name.text = pink + "你对【】:";
                }else{
                    send_name.text = pink + "你对【" + info.sender_info.name + "】:";
                }
                UISystemManager.uiManager.set_enable(choose_friend,true,true);
                send_name.enabled = true;
                send_tx.transform.localPosition = new Vector3(8f + send_name.relativeSize.x * 31f, bieliang.y, bieliang.z);
                send_tx.lineWidth = 360;
                break;
        }
        send_tx.text = string.Empty;
    }
    /// <summary>
    /// All three tabs are set unselected first and the chosen one selected last, so the last call
    /// wins. A name not found under _tran gives null, and Set_btn_type then throws.
    /// </summary>
    void delete_choose(Transform _tran,string name)
    {
        Set_btn_type(_tran.FindChild("world"), 2);
        Set_btn_type(_tran.FindChild("legion"), 2);
        Set_btn_type(_tran.FindChild("private"), 2);
        Set_btn_type(_tran.FindChild(name), 1);
    }
    /// <summary>
    /// Type 1 shows the selected background and Icon1; any other value shows the unselected
    /// background and Icon2.
    /// </summary>
    void Set_btn_type(Transform tran,int type)
    {
        if (type == 1)
        {
            tran.FindChild("Bg_Selected").GetComponent<UISprite>().enabled=true;
            tran.FindChild("Bg_Unselect").GetComponent<UISprite>().enabled = false;
            tran.FindChild("Icon1").GetComponent<UISprite>().enabled = true;
            tran.FindChild("Icon2").GetComponent<UISprite>().enabled = false;
        }
        else
        {
            tran.FindChild("Bg_Selected").GetComponent<UISprite>().enabled = false;
            tran.FindChild("Bg_Unselect").GetComponent<UISprite>().enabled = true;
            tran.FindChild("Icon1").GetComponent<UISprite>().enabled = false;
            tran.FindChild("Icon2").GetComponent<UISprite>().enabled = true;
        }
    }
    /// <summary>
    /// Replays saved plain strings for the current tab into out_tx, then clears that saved list;
    /// the system tab reads the world list but leaves it in place.
    /// </summary>
    void get_outmes()
    {
        ArrayList arr_string = new ArrayList();
        switch (_ChatType)
        {
            case Chat_Type.system:
            case Chat_Type.world:
                arr_string = _System.chatDate.save_world_mes;
                break;
            case Chat_Type.legion:
                arr_string = _System.chatDate.save_legion_mes;
                break;
            case Chat_Type.Private:
                arr_string = _System.chatDate.save_private_mes;
                break;
        }
		if (arr_string.Count == 0) {
			return;		
		}
        foreach (string str in arr_string)
        {
            SendChatMessage(str);
        }
        switch (_ChatType)
        {
            case Chat_Type.system:
                break;
            case Chat_Type.world:
                _System.chatDate.save_world_mes.Clear();
                break;
            case Chat_Type.legion:
                _System.chatDate.save_legion_mes.Clear();
                break;
            case Chat_Type.Private:
                _System.chatDate.save_private_mes.Clear();
                break;
        }
    }
    /// <summary>
    /// Sends the input line on the current tab's channel as a Chat.chat request; the text stays in
    /// the input until send_success clears it.
    /// </summary>
    public void send_chat()
    {
        if (send_tx.text == string.Empty)
        {
            return;
        }
        // These two exact inputs toggle the announcement monitor locally and are never sent.
        if (send_tx.text == "*notice_on*")
        {
            UISystemManager.uiManager.AnnouncementUI.set_monitor(true);
            send_tx.text = string.Empty;
            return;
        }
        if (send_tx.text == "*notice_off*")
        {
            UISystemManager.uiManager.AnnouncementUI.set_monitor(false);
            send_tx.text = string.Empty;
            return;
        }

        SFSObject Object = new SFSObject();
        // Defaults to world channel 2, which also covers the system tab.
        int channal=2;
        switch (_ChatType)
        {
            case Chat_Type.world:
                channal = 2;
                break;
            case Chat_Type.legion:
                channal = 3;
                break;
            case Chat_Type.Private:
                channal = 4;
                // Private chat needs a chosen target with a name and a nonzero user id; otherwise
                // the cant_chat window is loaded and nothing is sent.
                if(info.sender_info==null||info.sender_info.name==string.Empty||info.sender_info.userid==0){
                    Debug.Log("in");
                    UISystemManager.uiManager.GetLoadWondows("_Chat/cant_chat");
                    return;
                }
                SFSObject sender_info=new SFSObject();
                sender_info.PutInt("userId",this.info.sender_info.userid);
                sender_info.PutUtfString("userAccount",this.info.sender_info.userAccount);
                sender_info.PutInt("userRoleId",this.info.sender_info.userroleId);

                // The target goes out as reader, with its user id, account and role id.
                Object.PutSFSObject("reader",sender_info);
                break;
        }
        Object.PutInt("channel", channal);
        Object.PutUtfString("content", send_tx.text);


        _System.netWorld.Sendqestion("Chat.chat", Object, false);
    }
    public void send_success()
    {
        send_tx.text = string.Empty;
    }
    /// <summary>
    /// Resends the same payload every 0.5 seconds, starting a new coroutine for each step. Called
    /// with i = 0, it sends 10 times (i from 0 to 9) over 5 seconds and stops at i = 10.
    /// </summary>
    IEnumerator con_send(SFSObject o, int i)
    {
        if (i > 9)
        {
            yield break;
        }
        yield return new WaitForSeconds(0.5f);
        _System.netWorld.Sendqestion("Chat.chat", o, false);
        StartCoroutine(con_send(o, ++i));
    }

	void SendChatMessage()
	{
        change_messhow();
	}
    /// <summary>
    /// Draws one row per stored message of the current tab; the system tab and any value not listed
    /// use the world dictionary.
    /// </summary>
    void change_messhow()
    {
        Dictionary<int, chat_mesage> _mes;

        switch (_ChatType)
        {
            case Chat_Type.world:
                _mes = _System.chatDate.world_mesage;
                break;
            case Chat_Type.legion:
                _mes = _System.chatDate.legion_mesage;
                break;
            case Chat_Type.Private:
                _mes = _System.chatDate.private_mesage;
                break;
            default:
                _mes = _System.chatDate.world_mesage;
                break;
        }
        foreach (chat_mesage mess in _mes.Values)
        {
            Set_chatitem(mess);
        }
    }
	/// <summary>
	/// Appends mes to the single out_tx label and measures how much it grew. A label 36 tall before
	/// and 54 after passes 18 to instance_link; the int cast drops any fraction.
	/// </summary>
	void SendChatMessage(string mes)
	{
		float save = out_tx.relativeSize.y;
        out_tx.text = cdate.add_mes(_ChatType, mes);
		dragable (out_tx);
		cdate.instance_link ((int)(out_tx.relativeSize.y-save),_ChatType);
        send_tx.text = string.Empty;
	}
    /// <summary>
    /// Formats an incoming message, saves it in the shared store under its channel's list, and
    /// shows it as a new row after trimming list to max_num rows.
    /// </summary>
    void SendChatMessage(string mes,sender sender_info,int channal)
    {
        string mess=cdate.set_mes(_ChatType, mes,sender_info,channal);
        _System.chatDate.save_chat_mes(channal_to_link(channal), mess, sender_info);
        chat_mesage mes_info = new chat_mesage();
        mes_info.mes = mess;
        mes_info.sender_info = sender_info;
        int max_num=_System.chatDate.max_num;
        // Rows are removed from the front of the hierarchy. With max_num 50 and 52 rows, the first
        // two are destroyed; with exactly 50 rows, only the first. Destroy is deferred, so
        // childCount in Set_chatitem still includes them this frame.
        if (list.childCount > max_num)
        {
            int shan = list.childCount - max_num;
            for (int i = 0; i < shan; i++)
            {
                Destroy(list.GetChild(i).gameObject);
            }
        }
        else if (list.childCount == max_num)
        {
            Destroy(list.GetChild(0).gameObject);
        }
        Set_chatitem(mes_info);
    }
    /// <summary>
    /// Clones the template row under list and fills it; the [-n] marker in message text becomes a
    /// line break when shown.
    /// </summary>
    void Set_chatitem(chat_mesage c_m)
    {
        string mes = c_m.mes;
        sender s_info = c_m.sender_info;
        GameObject o = Instantiate(copy.gameObject) as GameObject;
        Transform tran = o.transform;

        tran.parent = list;
        tran.localPosition = Vector3.zero;
        tran.localScale = Vector3.one;

        string tex=string.Empty;

        // Long or multi-line text is cut. A 120-character message shows its first 50 characters
        // plus six dots, and a 30-character one with a newline shows in full plus five dots. The
        // full text goes to the more button's _name for the popup.
        if (mes.Length > 100||mes.Contains("\n"))
        {
            if (mes.Length > 50)
            {
                tex = mes.Substring(0, 50) + "......";
            }
            else
            {
                tex = mes + ".....";
            }
            tran.FindChild("tex").GetComponent<UILabel>().text =tex.Replace("[-n]","\n");
            Transform m_tran=tran.FindChild("more");
            UISystemManager.uiManager.set_enable(m_tran,true,true);
            Transform m2_tran=tran.FindChild("more2");
            UISystemManager.uiManager.set_enable(m2_tran,true,true);
            m_tran.GetComponent<link_click>()._name = mes.Replace("[-n]","\n");
        }
        else
        {
            tran.FindChild("tex").GetComponent<UILabel>().text = mes.Replace("[-n]","\n");
        }
        // The link child is renamed to the tab's link_type name, which link_click.OnClick
        // dispatches on; the row's sender, null for system messages, goes into its info.
        link_click click=tran.FindChild("link").GetComponent<link_click>();
        click.info.sender_info = s_info;
        tran.FindChild("link").name = change_type(_ChatType).ToString();
        list.GetComponent<UIGrid>().Reposition();
        // From the second row on, while below max_num, the panel moves up one cell height and its
        // clip centre moves down by the same amount. The clip window stays in place while the rows
        // slide up one cell.
        if (list.GetChildCount() > 1 && list.childCount < _System.chatDate.max_num)
        {
            UIPanel pan = list.GetComponent<UIPanel>();
            Vector4 v = new Vector4();
            v = pan.clipRange;
            float k = list.GetComponent<UIGrid>().cellHeight;
            pan.clipRange = new Vector4(v.x, v.y - k, v.z, v.w);
            Vector3 vv = list.localPosition;
            list.localPosition = new Vector3(vv.x, vv.y + k, vv.z);
        }
    }
	/// <summary>
	/// A label taller than 18 becomes draggable, with its collider stretched to the label height
	/// and centred at half of it; a shorter label is not draggable.
	/// </summary>
	void dragable(UILabel label)
	{
        UIDragPanelContents pan = label.GetComponent<UIDragPanelContents>();
		BoxCollider box = label.GetComponent<BoxCollider> ();
        if (label.relativeSize.y > 18)
		{

            pan.enabled = true;
			box.center=new Vector3 (box.center.x,label.relativeSize.y/2,box.center.z);
			box.size=new Vector3(box.size.x,label.relativeSize.y,box.size.z);
		}
		else{
            pan.enabled = false;
		}
	}
    /// <summary>
    /// Fills the friend chooser from a list payload; an empty list only shows the none label.
    /// </summary>
    public void set_chooselist(ISFSObject result)
    {
        ISFSArray array=result.GetSFSArray("list");
        int leng=array.Count;
        Debug.Log(leng);
        if (leng == 0)
        {
            transform.FindChild("ChooseList").FindChild("none").GetComponent<UILabel>().enabled = true;
            return;
        }
        Transform each_tran=transform.FindChild("ChooseList").FindChild("head_list");
        Transform head=each_tran.GetChild(0);
        Transform one_head=null;
        // The first entry reuses the existing template head; each later entry is a clone placed at
        // the template's position so the grid can lay it out.
        for (int i = 0; i < leng; i++)
        {
            ISFSObject object_c=array.GetSFSObject(i);
            if (i == 0)
            {
                one_head = head;
                UISystemManager.uiManager.set_enable(head, true, true);
            }
            else
            {
                GameObject o = Instantiate(head.gameObject) as GameObject;
                one_head = o.transform;
                one_head.parent = each_tran;
                one_head.localScale = head.localScale;
                one_head.localPosition = head.localPosition;
                one_head.name = head.name;
            }
            // head arrives as a string and is parsed as an integer; a value that is not numeric
            // makes Convert.ToInt32 throw.
            one_head.FindChild("head").GetComponent<UISprite>().spriteName =_System.pubElemt.GetHeadName(Convert.ToInt32(object_c.GetUtfString("head")));
            one_head.FindChild("name").GetComponent<UILabel>().text=object_c.GetUtfString("name");
            name_link info= new name_link();
            info.sender_info.userAccount=object_c.GetUtfString("userAccount");
            info.sender_info.userid=object_c.GetInt("userId");
            info.sender_info.userroleId=object_c.GetInt("roleId");
            info.sender_info.name=object_c.GetUtfString("name");
            info.sender_info.legion=object_c.GetUtfString("legionName");
            info.sender_info.contry=object_c.GetUtfString("contryName");
            // Same gender rule as outset: 1 is male, anything else female.
            int sex=object_c.GetInt("sex");
            if(sex==1){
                info.sender_info.sexal="♂";
            }else{
                info.sender_info.sexal="♀";
            }
            // The head's link_click keeps this info for when it is clicked.
            one_head.GetComponent<link_click>().setinfo(info);

        }
            each_tran.GetComponent<UIGrid>().Reposition();
    }
}
