/*
 * Keeps chat while the window is closed. push plays announcements and routes channel messages to
 * outset, which builds a colored line, stores it per channel through save_chat_mes and bumps the
 * unread counts. Message keys come from one counter shared by all three channels, so each
 * dictionary's keys only grow and its smallest key is its oldest message. A new message either
 * lights a channel button in the open chat window or makes the main-screen chat icon jump.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

//聊天频道，数值就是服务器的 channel
public enum Chat_Type
{
    system = 1,
    world = 2,
    legion = 3,
    Private = 4,
}

//挂在 _System 上：聊天窗口关着的时候也保存消息、链接和未读数
public class Chat_Date : MonoBehaviour
{
    public Dictionary<int, chat_mesage> world_mesage = new Dictionary<int, chat_mesage>();
    public Dictionary<int, chat_mesage> legion_mesage = new Dictionary<int, chat_mesage>();
    public Dictionary<int, chat_mesage> private_mesage = new Dictionary<int, chat_mesage>();

    public int private_new_num = 0;//未读私聊
    public int legion_new_num = 0;//未读军团消息

    public int max_num = 50;//每个频道保留的消息、链接条数
    public int mes_num = 0;//链接编号

    public ArrayList save_world_mes = new ArrayList();
    public ArrayList save_legion_mes = new ArrayList();
    public ArrayList save_private_mes = new ArrayList();
    public ArrayList world_mes = new ArrayList();
    public ArrayList legion_mes = new ArrayList();
    public ArrayList private_mes = new ArrayList();

    public Dictionary<int, name_link> world_list = new Dictionary<int, name_link>();
    public Dictionary<int, name_link> legion_list = new Dictionary<int, name_link>();
    public Dictionary<int, name_link> private_list = new Dictionary<int, name_link>();
    public Dictionary<int, name_link> link_list = new Dictionary<int, name_link>();

    /// <summary>
    /// Shared by all channels and never reset here, so keys are unique and increasing.
    /// </summary>
    int save_num = 0;//消息编号

    public Dictionary<int, name_link> get_save_link_list()
    {
        return link_list;
    }

    //保存一条显示好的消息，超过 max_num 删最早的
    public void save_chat_mes(link_type type, string mes, sender sender_info)
    {
        Dictionary<int, chat_mesage> list;
        // Only legion_name and private_name pick their own store; every other link_type lands in
        // the world store.
        switch (type)
        {
            case link_type.legion_name:
                list = legion_mesage;
                break;
            case link_type.private_name:
                list = private_mesage;
                break;
            default:
                list = world_mesage;
                break;
        }
        chat_mesage c_m = new chat_mesage();
        c_m.mes = mes;
        c_m.sender_info = sender_info;
        // Pre-increment, so the first key is 1. The counter keeps Add from ever meeting a
        // duplicate key.
        list.Add(++save_num, c_m);
        if (list.Count > max_num)
        {
            // Finds the smallest key, which is the oldest entry. With max_num 50, the 51st message
            // in a channel drops that channel's earliest one.
            int first = save_num;
            foreach (int key in list.Keys)
            {
                if (key < first)
                    first = key;
            }
            list.Remove(first);
        }
    }

    //聊天窗口关着时的推送：公告照常播（area 2 走马灯，3 气泡），area 里有 1 的才进聊天频道
    public void push(ISFSObject result)
    {
        bool isshow = false;
        ISFSArray area = result.GetSFSArray("area");
        // Every area entry is handled, so one push can both play an announcement and go into the
        // chat.
        for (int i = 0; i < area.Count; i++)
        {
            switch (area.GetInt(i))
            {
                case 1:
                    isshow = true;
                    break;
                case 2:
                    UISystemManager.uiManager.AnnouncementUI.Set_ann1(result.GetUtfString("content"));
                    break;
                case 3:
                    UISystemManager.uiManager.AnnouncementUI.Set_ann2(result.GetUtfString("content"));
                    break;
            }
        }
        if (isshow)
        {
            outset(result);
        }
    }

    //聊天窗口没打开或者不在这个频道时收到的消息
    public void outset(ISFSObject result)
    {
        int channal = result.GetInt("channel");
        string send = result.GetUtfString("content");
        string mes = string.Empty;
        sender info = null;
        // System messages (channel 1) carry no sender, so info stays null. The other channels use
        // info without a null check.
        if (channal != 1)
        {
            ISFSObject sender_info = result.GetSFSObject("sender");
            info = new sender();
            info.userid = sender_info.GetInt("userId");
            info.account = sender_info.GetUtfString("userAccount");
            info.userAccount = info.account;
            info.roleid = sender_info.GetInt("userRoleId");
            info.userroleId = info.roleid;
            info.name = sender_info.GetUtfString("userRoleName");
            info.contry = sender_info.GetUtfString("contryName");
            info.legion = sender_info.GetUtfString("legionName");
            // Gender 1 gets the male sign; any other value gets the female sign.
            info.sexal = sender_info.GetInt("gender") == 1 ? "♂" : "♀";
            // Marks messages the player sent, which do not count as unread private messages.
            info.own_mes = info.userid == _System.gamedate.GetMainDate().userId;
        }
        string legion_name = string.Empty;
        if (info != null && info.legion != null && info.legion != string.Empty)
        {
            legion_name = "<" + info.legion + ">";
        }
        link_type type = link_type.world_name;
        // A channel outside 1–4 leaves mes empty and type as world, so an empty line is still
        // stored.
        switch (channal)
        {
            case 1:
                mes = "[119311]【系统】[-][-n]" + send;
                break;
            case 2:
                mes = "[00067f]【世界】[c4730a]" + info.contry + "·" + info.name + info.sexal + legion_name + "[-n][000000]" + send;
                break;
            case 3:
                mes = "[00aeef]【军团】[c4730a]" + info.name + info.sexal + "[-n][000000]" + send;
                type = link_type.legion_name;
                // Every legion message counts as unread, the player's own included.
                legion_new_num++;
                break;
            case 4:
                mes = "[ff3380]【" + info.contry + "·" + info.name + info.sexal + legion_name + "】[-n][000000]" + send;
                type = link_type.private_name;
                if (!info.own_mes)
                    private_new_num++;
                break;
        }
        save_chat_mes(type, mes, info);

        //提示新消息：聊天窗口开着就亮频道按钮，否则主界面聊天图标跳动
        UIManager ui = UISystemManager.uiManager;
        // An _Chat child under the UI root means the chat window is open.
        if (ui.transform.FindChild("_Chat") != null)
        {
            // The cast works because Chat_Type values equal the server channel numbers.
            if (channal == 3 || channal == 4)
                ui.chatUI.show_new_chat((Chat_Type)channal);
        }
        else if (private_new_num > 0 && ui.mainInfo != null)
        {
            // With the window closed, only unread private messages make the icon jump; unread
            // legion messages alone do not.
            ui.mainInfo.new_mes("chat");
        }
    }
}
