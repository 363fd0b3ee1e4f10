/*
 * Popup for acting on another player picked from chat: setinfo stores the player and shows the
 * name. Each child button runs OnClick, reads the stored player from the parent's make_friend and
 * chooses by its own name. bf sends Friend.visitFriend and calls DestroyBoss; sl opens a private
 * chat with the player; jhy sends Friend.sendAddRequest. Each destroys the popup root two levels
 * up.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
public class make_friend:MonoBehaviour
{

    public UILabel name;

    name_link info = new name_link();

    public void setinfo(name_link _info)
    {
        info = _info;
        Set_name(info.sender_info.name);
    }
    void OnClick()
    {
        SFSObject o = new SFSObject();
        ChatManager c = UISystemManager.uiManager.chatUI;
        // Each button has its own make_friend instance, but the player is stored on the parent's,
        // so info is read from there.
        make_friend m=transform.parent.GetComponent<make_friend>();
        sender s_info = m.info.sender_info;
        switch (transform.name)
        {
            case "bf":
                o.PutInt("friendUserId", s_info.userid);
                o.PutInt("friendRoleId", s_info.roleid);
                _System.netWorld.Sendqestion("Friend.visitFriend", o,false);
                UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
                _System.scence.DestroyBoss();
                break;
            case "sl":
                c.setinfo(m.info);
                c.Set_chattype(Chat_Type.Private, c.transform, "private");
                c.change_sendType();
                UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
                break;
            case "jhy":
                o.PutUtfString("name", s_info.name);
                o.PutInt("userId", s_info.userid);
                o.PutInt("roleId", s_info.roleid);
                _System.netWorld.Sendqestion("Friend.sendAddRequest", o, false);
                UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
                break;
        }
    }
    public void Set_name(string _name)
    {
        name.text = _name;
    }
}
