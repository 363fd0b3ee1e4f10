/*
 * Keeps per-channel chat history and the clickable name links drawn over it. set_mes formats
 * messages with color tags by channel, and add_mes appends to a capped history and returns the
 * joined text. Link records sit in per-type dictionaries keyed by a rising counter. The
 * instance_link overloads shift stored positions, add a record, clear the Print child and rebuild
 * one underlined link object per record. History and link data are reached through
 * _System.chatDate rather than this instance's fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChatDate : MonoBehaviour
{
    /// <summary>
    /// Template cloned for every link; its local position is the base spot for new links, and its
    /// scale is copied to each clone.
    /// </summary>
    public Transform link;//链接外壳 自己分配空间

    /// <summary>
    /// Pre-incremented through _System.chatDate as the link dictionary key, so the first key is 1
    /// and larger keys are newer, which oldest_key relies on.
    /// </summary>
    public int mes_num=0;//记录当前一共发的消息的次数

    public string world_tx = string.Empty;
    public string legion_tx = string.Empty; 
    public string private_tx = string.Empty;
    public ArrayList world_mes = new ArrayList();
    public ArrayList legion_mes = new ArrayList();
    public ArrayList private_mes = new ArrayList();

    string nomal = "[000000]";
    string green="[119311]";
    string blue = "[00aeef]";
    string yellow = "[FFF200]";
    string orange = "[c4730a]";
    string pink = "[ff3380]";
    string zi = "[00067f]";
    string grey= "[CCCCCC]";

    string xian = "[CCCCCC]----------------------------------------------------------------------[-]\n";
    string link_xian = "__________";

    public void delete_link_list()
    { 

    }

    //读取数据
    public string set_mes(Chat_Type _ChatType)
    {
        string mes = string.Empty;

        //根据type来选择性调用数据
        switch (_ChatType)
        {
            case Chat_Type.world:
                mes= Debug_mes(_System.chatDate.world_mes);
                break;
            case Chat_Type.legion:
                mes=Debug_mes(_System.chatDate.legion_mes);
                break;
            case Chat_Type.Private:
                mes= Debug_mes(_System.chatDate.private_mes);
                break;
        }

        return mes;
    }//设置显示的消息

    //添加消息
    public string add_mes(Chat_Type _ChatType, string _mes)
    {
        string mes = string.Empty;

        mes = set_mes(_ChatType);

        mes = mes + _mes;
        switch (_ChatType)
        {
            case Chat_Type.world:
                _System.chatDate.world_mes.Add(_mes);
                ReMoveMessage(_System.chatDate.world_mes);
                break;
            case Chat_Type.legion:
                _System.chatDate.legion_mes.Add(_mes);
                ReMoveMessage(_System.chatDate.legion_mes);
                break;
            case Chat_Type.Private:
                _System.chatDate.private_mes.Add(_mes);
                ReMoveMessage(_System.chatDate.private_mes);
                break;
        }

        return mes;
    }


    //设置信息到ChatDate里面
    public string set_mes(Chat_Type _ChatType,string send,sender sender_info,int channal)
    {
        string mes=string.Empty;
        string legion_name = string.Empty;
        switch (channal)
        {
            case 1:
                mes=green+"【系统】[-][-n]"+ send; break;//【系统】#喜迎新服务器
            case 2:
                if (sender_info.legion != string.Empty)
                { legion_name = "<" + sender_info.legion + ">"; }
                mes = zi + "【世界】" + orange + sender_info.contry + "·" + sender_info.name + sender_info.sexal + legion_name + "[-n]" + nomal + send; break;
            case 3:
                mes = blue + "【军团】" + orange + sender_info.name + sender_info.sexal + "[-n]" + nomal + send;
                string ann = blue + "【军团】" + nomal + send;
                UISystemManager.uiManager.AnnouncementUI.Set_ann2(ann);
                break;
            case 4:
                if (sender_info.legion != null && sender_info.legion != string.Empty)
                { legion_name = "<" + sender_info.legion + ">"; }

                // For the local player's own private message, the shown name comes from the chat
                // UI's info, not from sender_info.
                if (sender_info.own_mes)
                { mes = pink + "你对【" + sender_info.contry + "·" + UISystemManager.uiManager.chatUI.get_info().sender_info.name + sender_info.sexal + legion_name + "】[-n]" + nomal + send; }
                else
                {
                        mes = pink + "【" + sender_info.contry + "·" + sender_info.name + sender_info.sexal + legion_name + "】[-n]" + nomal + send;
                    
                    ann = pink + "【私聊】" + nomal + send;
                    UISystemManager.uiManager.AnnouncementUI.Set_ann2(ann);
                }

                break;
        }
        return mes;
    }//设置显示的消息

    //移除过多的消息
    void ReMoveMessage(ArrayList messages)
    {
        if (messages.Count > 100)
        {
            messages.RemoveAt(0);
        }
    }//如果数量过大移除第一个

    //取最早加入的链接的键
    private static int oldest_key(Dictionary<int, name_link> list)
    {
        int min = int.MaxValue;
        foreach (int k in list.Keys)
        {
            if (k < min)
                min = k;
        }
        return min;
    }

    public string Debug_mes(ArrayList _mes)
    {
        string mes = string.Empty;

        foreach (string m in _mes)
        {
            mes = mes + m;
        }

        return mes;
    }//用来显示数据

    //用来生产链接给页面调用
    public void instance_link(int hang, Chat_Type _ChatType)
    {
        // The first saved link of the same type lends its sender and is removed from the saved
        // list. If none matches, the new record keeps its fresh empty sender.
        Dictionary<int, name_link> old_list = new Dictionary<int, name_link>();
        old_list = _System.chatDate.get_save_link_list();
        link_type type = change_type(_ChatType);
        name_link link_name = new name_link();
        //取出保存的同类型链接信息
        foreach (int i in old_list.Keys)
        {
            if (old_list[i] != null && old_list[i].type == type)
            {
                link_name.sender_info = old_list[i].sender_info;
                // Leaving the loop right after Remove stops enumeration of the just-changed
                // dictionary, which would otherwise throw.
                old_list.Remove(i);
                break;
            }

        }
        link_name.type = type;
        //移动列表
        link_move(hang,_ChatType);
        //临时保留结果
        GameObject link_gameject = (GameObject)GameObject.Instantiate(link.gameObject);
        link_gameject.transform.parent = transform.FindChild("Print");

        if (hang == 4)
        { link_gameject.transform.localPosition = new Vector3(link.localPosition.x, link.localPosition.y + 31f, link.localPosition.z); }
        else
        { link_gameject.transform.localPosition = link.localPosition; }

        link_name.pos = link_gameject.transform.localPosition;

        //判断链接的数量是不是超标了
        Dictionary<int, name_link> link_list;
        link_list = type_to_list(link_name.type);

        // The cap is checked before Add, so a dictionary settles at max_num + 1 entries. With
        // max_num 20, 21 entries lose the oldest and then return to 21.
        if (link_list.Count > _System.chatDate.max_num)
            link_list.Remove(oldest_key(link_list));

        //新加的消息
        link_list.Add(++_System.chatDate.mes_num, link_name);

        delete_link();
        instance_link(_ChatType);
    }//用于系统页面信息链接

    //用已知链接来生产链接
    public Dictionary<int, name_link> type_to_list(link_type type)
    {
        switch (type)
        {
            case link_type.world_name:
                return _System.chatDate.world_list;

            case link_type.legion_name:
                return _System.chatDate.legion_list;

            default:
                return _System.chatDate.private_list;
        }
    }

    //用来生产链接
    public void instance_link(sender _sender, int channal, int hang, Chat_Type _ChatType)
    {
        //移动列表
        link_move(hang,_ChatType);
        //临时保留结果
        GameObject link_gameject = (GameObject)GameObject.Instantiate(link.gameObject);
        link_gameject.transform.parent = transform.FindChild("Print");

        // Offsets for the new link: hang 4 lifts it 31 units, and above 4 it lifts 3 per extra
        // line (hang 6 gives +6). Below 4 it keeps the template position.
        if (hang == 4)
        { link_gameject.transform.localPosition = new Vector3(link.localPosition.x, link.localPosition.y + 31f, link.localPosition.z); }
        else if (hang > 4)
        { link_gameject.transform.localPosition = new Vector3(link.localPosition.x, link.localPosition.y + 3 * (hang - 4), link.localPosition.z); }
        else
        { link_gameject.transform.localPosition = link.localPosition; }

        // A null sender adds no record, but Print is still cleared and rebuilt below.
        if (_sender != null)
        {
            name_link link_name = new name_link();

            link_name.type = change_type(_ChatType);
            link_name.sender_info = _sender;
            link_name.pos = link_gameject.transform.localPosition;

            //判断链接的数量是不是超标了
            Dictionary<int, name_link> link_list;
            link_list = type_to_list(link_name.type);

            if (link_list.Count > _System.chatDate.max_num)
                link_list.Remove(oldest_key(link_list));

            //新加的消息
            link_list.Add(++_System.chatDate.mes_num, link_name);
        }


        delete_link();
        instance_link(_ChatType);
    }//用来生产链接

    /// <summary>
    /// Creates one link per record of this type that has a sender, at its stored pos with the
    /// template's scale. set_xian_type then sizes its underline and collider.
    /// </summary>
    public void instance_link(Chat_Type _ChatType)
    {
        link_type type = change_type(_ChatType);
        Dictionary<int,name_link> list = type_to_list(type);

        foreach (int i in list.Keys)
        {
            if (list[i].type == type)
            {
                if (list[i].sender_info == null)
                    continue;

                GameObject link_gameject = (GameObject)GameObject.Instantiate(link.gameObject);
                link_gameject.transform.parent = transform.FindChild("Print");
                link_gameject.transform.name = change_type(_ChatType).ToString();
                link_gameject.transform.localPosition = list[i].pos;
                link_gameject.transform.localScale = link.localScale;
                link_click get_link = link_gameject.transform.GetComponent<link_click>();
                get_link.setinfo(list[i]);

                set_xian_type(_ChatType, list[i].sender_info.name, list[i].sender_info.own_mes, link_gameject.transform,list[i].pos);

                link_gameject.transform.GetComponent<link_click>().setinfo(list[i]);
            }

        }
    }//用来创造每条链接

    void set_xian_type(Chat_Type _ChatType, string name, bool own,Transform _tran,Vector3 pos)
    {
        // Underline length follows the name's byte count in the default encoding, so multi-byte
        // characters give longer lines than their character count.
        int xian_coun = System.Text.Encoding.Default.GetBytes(name).Length;//添加横线的长度
        string xian = string.Empty;
        switch (_ChatType)
        {
            case Chat_Type.world: xian = orange + "____"; break;
            case Chat_Type.legion: xian = orange + "_"; break;
            // Private links move to a fixed x, -397 for the player's own messages and -444 for
            // others, keeping the stored y and z.
            case Chat_Type.Private: xian = pink + "______";
                if (own)
                    _tran.localPosition = new Vector3(-397, pos.y, pos.z);
                else
                    _tran.localPosition = new Vector3(-444, pos.y, pos.z);
                break;
        }//私聊横线要靠左

        int chi=0;
        // Adds one extra underscore per five bytes: a 10-byte name gets 12 underscores after the
        // type prefix.
        chi = xian_coun / 5;

        for (int i = 0; i < xian_coun + chi; i++)
        {
            xian = xian + "_";
        }

        _tran.GetComponent<UILabel>().text = xian;
        //按照数值选择条的长度
        Vector2 s = _tran.GetComponent<UILabel>().relativeSize;
        BoxCollider box = _tran.GetComponent<BoxCollider>();
        // The collider matches the label's relative size and is centered at half its width, so it
        // spans from the label's origin to the right.
        box.size = new Vector3(s.x, s.y, 1);

        box.center = new Vector3(s.x / 2, -0.5f, 0);
    }

    //测试用
    void debug_list()
    {
        foreach (int i in _System.chatDate.link_list.Keys)
        {
        }
    }

    //位置移动，触发在生成链接的时候
    void link_move(int hang,Chat_Type _ChatType)
    {
        // Moves each stored link of the type up 31 units per line (hang 2 adds 62), changing pos
        // in place on the shared records.
        link_type type = change_type(_ChatType);
        Dictionary<int, name_link> list = type_to_list(type);

        foreach (name_link s_name_link in list.Values)
        {
            if (s_name_link.type == type)
            {
                s_name_link.pos = new Vector3(s_name_link.pos.x, s_name_link.pos.y + 31 * hang, s_name_link.pos.z);
            }
        }
    }

    //清除链接
    public bool delete_link()
    {
        Transform pr = transform.FindChild("Print");
        for (int i = 0; i < pr.GetChildCount(); i++)
        {
            Transform t = pr.GetChild(i);
            UISystemManager.uiManager.DestroyResources(t.gameObject);
        }
        return true;
    }

    link_type change_type(Chat_Type _ChatType)
    { 
    
        // System messages share the world link type, and unknown types also fall back to
        // world_name.
        switch (_ChatType)
        {
            case Chat_Type.system:
            case   Chat_Type.world: link_type type = link_type.world_name;
                return type;
            case Chat_Type.legion: type = link_type.legion_name;
                return type;
            case Chat_Type.Private: type = link_type.private_name;
                return type;
            default: return link_type.world_name;
        }
    
    }//强转type
}


/// <summary>
/// One clickable name: its position under Print, its link type and its sender; sender_info starts
/// as an empty sender, not null.
/// </summary>
public class name_link
{
    public Vector3 pos;
    public link_type type;
    public sender sender_info = new sender();
}

public class chat_mesage
{
    public string mes;
    public sender sender_info;
}

public class sender
{
    /// <summary>
    /// Marks a message the local player sent; it changes the private wording in set_mes and the
    /// private link x in set_xian_type.
    /// </summary>
    public bool own_mes=false;

    public int userid;

    public string account;
    public int roleid;
    public string name;
    public string sexal;
    public string contry;

    public string userAccount;
    public int userroleId;

    public string legion;

}
