/*
 * Handles clicks for chat rows, the full-text popup and friend-chooser heads. OnClick picks its
 * action from the GameObject's own name, which ChatManager.Set_chatitem sets to a link_type name
 * for sender links. World and legion links open the make_friend popup, while private links and
 * chooser heads set ChatManager's private target. More and win_box show or hide the popup that
 * holds _name.
 */
using UnityEngine;
public class link_click:MonoBehaviour{
	public string _name;
    public int id=-1;
    /// <summary>
    /// Sender data for this link; ChatManager writes its sender_info or replaces the whole object
    /// through setinfo.
    /// </summary>
    public name_link info = new name_link();

    public void setinfo(name_link _info)
    {
        info = _info;
    }
    public name_link get_info()
    {
        return info;
    }
    public void SetId(int _id)
    {
        id = _id;
    }
    public int GetId()
    {
        return id;
    }
    void OnClick()
    {

        string name = transform.name;
        switch (name)
        {
            case "world_name":
                set_name();
                break;
            case "legion_name":
                set_name();
                break;
            case "private_name":
                ChatManager chat = UISystemManager.uiManager.chatUI;
                    chat.setinfo(get_info());
                    chat.change_sendType();
                break;
            case "more":
                UISystemManager.uiManager.chatUI.windows_box.text = _name;
                set_size();
                UISystemManager.uiManager.set_enable(UISystemManager.uiManager.chatUI.win_pan, true, true);
                break;
            case "win_box":
                UISystemManager.uiManager.set_enable(UISystemManager.uiManager.chatUI.win_pan, false, true);
                break;
            // Applies the chosen head as private target and destroys the chooser two levels up.
            case "choose_head":
                ChatManager c = UISystemManager.uiManager.chatUI;
                c.setinfo(get_info());
                c.change_sendType();
                Destroy(transform.parent.parent.gameObject);
                break;
        }
    }
    /// <summary>
    /// Sizes the popup background to the label's scaled size plus 60 wide and 80 high; a 10 by 3
    /// label at scale 20 gives 260 by 140.
    /// </summary>
    void set_size()
    {
        float scale = UISystemManager.uiManager.chatUI.windows_box.transform.localScale.x;
        UILabel label = UISystemManager.uiManager.chatUI.windows_box;
        Vector3 v;
        v = new Vector3();
        v.x = label.relativeSize.x * scale+60;
        v.y = label.relativeSize.y * scale + 80;
        UISystemManager.uiManager.chatUI.win_pan.FindChild("bg").localScale = v;
    }
    /// <summary>
    /// Clicking one's own name only stores one's role name in _name. Any other sender opens the
    /// make_friend popup with this info and leaves the sender's name in _name.
    /// </summary>
    void set_name()
    {
        int i = _System.gamedate.GetMainDate().userId;
        _name = _System.gamedate.GetMainDate().userRoleName;
        if (i == info.sender_info.userid)
        {
            return;
        }
        UISystemManager.uiManager.GetLoadWondows("_Chat/make_friend");
        make_friend m = UISystemManager.uiManager.transform.FindChild("make_friend").FindChild("_make_friend").GetComponent<make_friend>();
        m.setinfo(get_info());
        _name = info.sender_info.name;
    }
}
