/*
 * Builds the server list from SdkInit.g_serverList with one item per server, named "item_" plus
 * its index. It preselects the last-login server, or the first server when there is none.
 * ClickItem moves the highlight by parsing the index back out of the item name. ClickConfirm
 * validates the selection, copies that server's address into LoginServer and starts the
 * connection.
 */
using UnityEngine;

public class ChooseServer : MonoBehaviour 
{
	public enum ItemStatus
	{
		none,
		selected,
	}

    public string ITEM_PREP = "item_";

    public Transform m_List;
    public UILabel version;
    public UILabel m_LastLogin;

    private int m_selected = -1;
    private SdkInit._ServerData[] m_serverData;

    /// <summary>
    /// Both arrays are indexed by a server's condition, so condition must be 0 to 3.
    /// </summary>
    public string[] status_text= new string[] { "[6c6c6c]维护", "[007f00]流畅", "[c4730a]拥挤", "[ff0000]爆满" };
    public string[] status_icon = new string[] { "circle_gray", "circle_green", "circle_orange", "circle_red" };

    void Start()
    {
        m_serverData = SdkInit.g_serverList;

        GameObject obj_item = Resources.Load("UI/Login/ChooseServerItem") as GameObject;
        for (int i = 0; i < m_serverData.Length; i++)
        {
            SdkInit._ServerData server = m_serverData[i];
            GameObject item_file = Instantiate(obj_item) as GameObject;
            item_file.name = ITEM_PREP + i;

            Transform item = item_file.transform;
            item.name = item_file.name;
            item.parent = m_List;
            item.localPosition = obj_item.transform.localPosition;
            item.localScale = obj_item.transform.localScale;

            item.FindChild("name").GetComponent<UILabel>().text = server.serverName;
            item.FindChild("icon_new").GetComponent<UISprite>().enabled = server.isNew == 1 ? true : false;
            item.FindChild("status").GetComponent<UILabel>().text = status_text[server.condition];
            item.FindChild("status_icon").GetComponent<UISprite>().spriteName = status_icon[server.condition];

            if (i != SdkInit.g_lastLogin)
            {
                ChangeStatus(item, ItemStatus.none);
            }
            else
            {
                ChangeStatus(item, ItemStatus.selected);
                m_selected = i;
            }
        }

        m_List.GetComponent<UIGrid>().repositionNow = true;
        // A g_lastLogin of -1 means no previous login, and the label shows a fixed text instead.
        string last_login = SdkInit.g_lastLogin == -1 ? "无" : m_serverData[SdkInit.g_lastLogin].serverName;
        m_LastLogin.text = "[6c6c6c]上次登陆：[000000]" + last_login;
        // Without a previous login, the first server is selected automatically.
        if (m_selected == -1 && m_serverData.Length > 0)
        {
            ClickItem(ITEM_PREP + 0);
        }
    }

    void ChangeStatus(Transform item, ItemStatus status)
    {
        string sprite= "item_white";
        switch (status)
        {
            case ItemStatus.selected:
                sprite = "item_yellow";
                break;
        }

        item.FindChild("bg").GetComponent<UISprite>().spriteName = sprite;
    }

    public void ClickItem(string name)
    {
        // Parses the index after the prefix, so "item_4" gives 4.
        int num = System.Convert.ToInt32(name.Substring(name.IndexOf(ITEM_PREP) + ITEM_PREP.Length));
        if (num == m_selected)
            return;


        Transform item = m_List.FindChild(name);
        ChangeStatus(item, ItemStatus.selected);

        if (m_selected != -1)
        {
            Transform last = m_List.FindChild(ITEM_PREP + m_selected);
            ChangeStatus(last, ItemStatus.none);
        }

        m_selected = num;
    }

    public void ClickConfirm()
    {
        // Turns the loading state back off, because ChooseServerClick turns it on before sending
        // ClickConfirm.
        if (m_selected == -1)
        {
            m_LastLogin.text = "[ff2222]请先选择服务器！";
			_System.netWorld.SetLoading(false);
            return;
        }

        SdkInit._ServerData data = m_serverData[m_selected];
        // Condition 0 shows the server's description in a message box wired to the exit method,
        // and it aborts the login.
        if (data.condition == 0)
        {
            UIManager.ConfirmMessageBox(this.transform, data.description, "exit");
			_System.netWorld.SetLoading(false);
            return;
        }

        _System.loadRes.SetLoading();
        LoginServer.serverIp = m_serverData[m_selected].serverIp;
        LoginServer.serverPort = m_serverData[m_selected].serverPort;
        LoginServer.zone = m_serverData[m_selected].zoneName;
        SdkInit.g_serverChoosed = m_serverData[m_selected].serverId;
        _System.netWorld.StartLink();
    }

    public void exit()
    {
        Application.Quit();
    }
}
