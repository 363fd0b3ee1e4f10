/*
 * Keeps the formation. pos holds the hero id in each slot, heroList maps ids to heroes, and any id
 * not in heroList counts as empty. heroList starts empty, so calling SetBuZhenList before
 * SetGeneraList shows every slot as empty. A drop changes pos, then redraws the slots, the in-war
 * marks on the list and the attack-order numbers, in that order. SendMessage sends pos as it
 * stands, one int per slot.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

/*
 * 布阵界面（Ground 下的 "BuZhen_UI"，GDManager.SetBuZhenUI 填写）
 *   武将列表 buzhen_generalList（Buzhen_List），阵位 posList；pos[i] 是站在第 i 格的武将 id（-1 空，0 主公）
 *   头像上挂 BuZhenClick：从列表拖到阵位上阵，阵位之间拖动换位，拖回列表下阵；上阵人数不超过 maxWarCount
 *   出手顺序按先攻（speed）从高到低，标在阵位上（GDManager.show_num → BuZhen_num_show）
 *   Save（GDClick）→ SendMessage() 保存布阵（Palace.saveFormation）
 */
public class BuZhenManager : MonoBehaviour {

    public enum ListType
    {
        genera,     //武将列表
        buzhen,     //阵位
    }

    public Transform[] posList;     //阵位，每格有 head 头像
    public UILabel warCount;        //上阵人数

    Dictionary<int, CHero> heroList = new Dictionary<int, CHero>();
    /// <summary>
    /// Maps slot index to hero id and is replaced by a copy on each SetBuZhenList.
    /// </summary>
    int[] pos = new int[0];
    int maxWarCount = 0;

    General_List GetGeneraList()
    {
        return transform.FindChild("buzhen_generalList").GetComponent<General_List>();
    }

    //武将列表
    public void SetGeneraList(Dictionary<int, CHero> _hero, int[] _pos)
    {
        heroList = _hero;
        GetGeneraList().InitHaveRoleInfo(_hero, _pos);
    }

    //阵位
    public void SetBuZhenList(int[] _pos)
    {
        // Clone gives pos its own array, so the array passed in is not shared afterwards, even
        // when DropRole passes pos itself.
        pos = (int[])_pos.Clone();
        General_List list = GetGeneraList();
        DragTextrue drag = transform.FindChild(list.DragTexTrue).GetComponent<DragTextrue>();
        // Slots or ids beyond the shorter of the two arrays are left untouched.
        for (int i = 0; i < posList.Length && i < pos.Length; i++)
        {
            BuZhenClick bzc = posList[i].GetComponent<BuZhenClick>();
            if (bzc == null)
            {
                bzc = posList[i].gameObject.AddComponent<BuZhenClick>();
            }
            bzc.drag = drag;
            bzc.SetListType(ListType.buzhen);
            bzc.Tex = "head";
            // Later drops rely on this RoleId to know what each slot holds.
            bzc.RoleId = pos[i];

            UISprite head = posList[i].FindChild("head").GetComponent<UISprite>();
            CHero h = GetHero(pos[i]);
            if (h != null)
            {
                // Id 0 is the lord, who is drawn with the player's avatar head instead of a hero
                // head.
                head.spriteName = h.id == 0 ? _System.pubElemt.GetHeadName(_System.gamedate.GetMainDate().avataId) : h.head;
                head.enabled = true;
            }
            else
            {
                // An id with no hero, such as -1, becomes -1, so the slot can't be dragged and its
                // head is hidden.
                bzc.RoleId = -1;
                head.enabled = false;
            }
        }
        ShowWarCount();
    }

    public void SetMaxWarCount(int _count)
    {
        maxWarCount = _count;
        ShowWarCount();
    }

    //出手顺序：阵位按先攻从高到低排
    public int[] get_speed()
    {
        // The result holds slot indices, not hero ids. Each hero is inserted after every earlier
        // hero with equal or higher speed, so ties keep slot order. For example, pos [5,-1,7] with
        // both speeds 10 gives [0,2]; if hero 7 had speed 12, it would give [2,0].
        List<int> order = new List<int>();
        for (int i = 0; i < pos.Length; i++)
        {
            CHero h = GetHero(pos[i]);
            if (h == null)
            {
                continue;
            }
            int j = 0;
            while (j < order.Count && GetHero(pos[order[j]]).speed >= h.speed)
            {
                j++;
            }
            order.Insert(j, i);
        }
        int[] list = order.ToArray();
        // The order is pushed to the on-screen numbers on every call.
        UISystemManager.uiManager.gdUI.show_num(list);
        return list;
    }

    //保存布阵
    public void SendMessage()
    {
        SFSArray formation = new SFSArray();
        for (int i = 0; i < pos.Length; i++)
        {
            // Every slot is sent, empty ones included, so the array keeps the slot positions.
            formation.AddInt(pos[i]);
        }
        SFSObject param = new SFSObject();
        param.PutSFSArray(Constants.Formation, formation);
        _System.netWorld.Sendqestion(Constants.saveFormation, param);
    }

    //头像 from 拖到 to 上
    public void DropRole(BuZhenClick from, BuZhenClick to)
    {
        if (from == null || from.RoleId == -1)
        {
            return;
        }
        // GetPosIndex returns -1 for heads in the list, which is how a list head is told apart
        // from a slot.
        int fromPos = GetPosIndex(from.transform);
        int toPos = GetPosIndex(to.transform);
        if (toPos == -1)
        {
            //拖回列表：下阵
            if (fromPos == -1)
            {
                return;
            }
            pos[fromPos] = -1;
        }
        else if (fromPos != -1)
        {
            //阵位之间换位
            pos[fromPos] = pos[toPos];
            // For a swap, the target's occupant (or -1) moves to the source slot. For example, pos
            // [3,-1] with slot 0 dragged onto slot 1 gives [-1,3].
            pos[toPos] = from.RoleId;
        }
        else
        {
            //上阵（已在阵上的换到这格）
            int old = System.Array.IndexOf(pos, from.RoleId);
            // A hero already deployed elsewhere trades places with the target's occupant, so the
            // count stays the same.
            if (old != -1)
            {
                pos[old] = pos[toPos];
            }
            else if (GetHero(pos[toPos]) == null && GetWarCount() >= maxWarCount)
            {
                // The limit applies only when the target slot is empty and the hero is new.
                // Dropping onto an occupied slot replaces that hero and keeps the count.
                UISystemManager.uiManager.Load_Tx_Warming("上阵武将已满", 2);
                return;
            }
            pos[toPos] = from.RoleId;
        }
        // SetBuZhenList copies pos and rebuilds each slot's RoleId. SetInWar and get_speed then
        // read the new pos.
        SetBuZhenList(pos);
        SetInWar();
        get_speed();
    }

    //列表里上阵的标记（列表行以武将 id 命名）
    void SetInWar()
    {
        // List rows are the General_List children, and each row's head BuZhenClick RoleId is
        // matched against pos.
        Transform list = GetGeneraList().transform;
        for (int i = 0; i < list.childCount; i++)
        {
            Transform role = list.GetChild(i);
            Transform inwar = role.FindChild("inwar");
            // Rows without an inwar mark or a head BuZhenClick are skipped.
            if (inwar != null && role.FindChild("head").GetComponent<BuZhenClick>() != null)
            {
                int id = role.FindChild("head").GetComponent<BuZhenClick>().RoleId;
                inwar.GetComponent<UISprite>().enabled = System.Array.IndexOf(pos, id) != -1;
            }
        }
    }

    public Transform GetPos(int _index)
    {
        return posList[_index];
    }

    int GetPosIndex(Transform tran)
    {
        return System.Array.IndexOf(posList, tran);
    }

    int GetWarCount()
    {
        int count = 0;
        for (int i = 0; i < pos.Length; i++)
        {
            // Only slots whose id is a key in heroList are counted, so -1 and unknown ids are left
            // out.
            if (GetHero(pos[i]) != null)
            {
                count++;
            }
        }
        return count;
    }

    CHero GetHero(int _id)
    {
        return heroList.ContainsKey(_id) ? heroList[_id] : null;
    }

    void ShowWarCount()
    {
        if (warCount != null)
        {
            // Shows deployed over limit, for example 3/5.
            warCount.text = GetWarCount() + "/" + maxWarCount;
        }
    }
}
