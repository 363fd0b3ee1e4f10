/*
 * Popup for one clicked row. SetTarget stores the person's ids and row position and sets the
 * title. Add and delete send a server message and close the box, while chat and visit pass the
 * stored position back to the friend UI and leave the box open.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Option_Box : MonoBehaviour {

    int m_userId;
    int m_roleId;
    string m_name = string.Empty;
    int m_pos = -1;

	// Use this for initialization
	void Start () {
	
	}

    public void SetTarget(string name, int userId, int roleId, string suffix, int pos)
    {
        m_name = name;
        m_userId = userId;
        m_roleId = roleId;
        // The title is the name in brackets followed by the suffix chosen by List_UI.
        transform.FindChild("Title").GetComponent<UILabel>().text = "【" + name + "】" + suffix;
        m_pos = pos;
    }

    public void SendAddFriend()
    {
        SFSObject sfsPush = new SFSObject();
        sfsPush.PutInt("userId", m_userId);
        sfsPush.PutInt("roleId", m_roleId);
        _System.netWorld.Sendqestion("Friend.sendAddRequest", sfsPush,false);
        Close();
    }

    public void ChatToFriend()
    {
        UISystemManager.uiManager.friendUI.ChatToUser(m_pos);
    }

    public void DeleteFriend()
    {
        SFSObject sfsPush = new SFSObject();
        // Deletion identifies the friend by roleId alone.
        sfsPush.PutInt("roleId", m_roleId);
        _System.netWorld.Sendqestion("Friend.deleteFriend", sfsPush,false);
        Close();
    }

    public void VisitFriend()
    {
        UISystemManager.uiManager.friendUI.VisitFriend(m_pos);
    }

    public void Close()
    {
        UISystemManager.uiManager.DestroyResources(gameObject);
    }

}
