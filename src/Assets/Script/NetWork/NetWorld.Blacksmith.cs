/*
 * Parses the blacksmith's replies into the SBFManager held at UISystemManager.uiManager.sbfUI,
 * which caches the heroes, each hero's worn equipment, the bag's equipment and the jade lists. The
 * hero and tool replies refill these caches and then refresh the open page. The enhance and cast
 * previews become QHDate and ZZDate. After an enhance or a cast, the changed item replaces its
 * copy in both caches by myToolId before the page redraws. Pages are found by child name under the
 * SBF transform, and most handlers skip a page that is not open.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

/*
 * 神兵坊（Blacksmith）：返回数据的解析
 *   键名同 Constants：heroList, toolList, toolType, aftStrength, cost, friendInfo, friendEffect, aftEquipment,
 *   materialInfo（name, requireCount, count）, newEquipment, newJadeList；Constants 里没有的用字段名：
 *   success（强化成功率）, info（铸造说明）
 *   getToolList 的返回带着请求的 toolType（2 装备，4 玉石）
 *   强化、铸造以后的返回带着改过的装备（newEquipment）：换掉缓存里同一件（myToolId），再重新显示
 */
public partial class NetWorld
{
    //武将（heroList）和背包里的装备（toolList）；城里、书、任务直接打开的神兵坊还没有分页，先放上强化页
    void SetBlacksmithHeroList(ISFSObject result)
    {
        SBFManager sbf = UISystemManager.uiManager.sbfUI;
        // The enhance page is loaded only when none of the enhance, cast, compound or fm pages is
        // open, so entering from elsewhere lands on it; a page that is already open is kept.
        if (!sbf.now_in_trueUI("QH_UI") && !sbf.now_in_trueUI("ZZ_UI") && !sbf.now_in_trueUI("HC_UI") && sbf.fm_ui() == null)
        {
            UISystemManager.uiManager.GetLoadUI("SBF", sbf.transform, "QH_UI");
        }
        ISFSArray heroes = result.GetSFSArray("heroList");
        Dictionary<int, CHero> heroList = getb_heroList(heroes);
        sbf.set_hero_list(heroList);
        sbf.set_equip_list(getb_heroequipList(heroes));
        // toolList is optional here; without it, the bag list keeps its earlier contents.
        if (result.ContainsKey("toolList"))
        {
            sbf.set_equiplist(getb_itemList(result.GetSFSArray("toolList")));
        }
        // The refresh follows sbf.ui_type(): XQ reuses SetQHDate in "xq" mode, and FM restarts its
        // page only if it exists; any other type gets no refresh.
        switch (sbf.ui_type())
        {
            case "QH":
                sbf.SetQHDate(heroList, "qh");
                break;
            case "ZZ":
                sbf.SetZZDate(heroList);
                break;
            case "XQ":
                sbf.SetQHDate(heroList, "xq");
                break;
            case "FM":
                if (sbf.fm_ui() != null)
                {
                    sbf.fm_ui().SetStart();
                }
                break;
        }
    }

    //道具：装备给背包，玉石给合成页
    void SetBlacksmithToolList(ISFSObject result)
    {
        SBFManager sbf = UISystemManager.uiManager.sbfUI;
        Dictionary<int, CitemInfo> tools = getb_itemList(result.GetSFSArray("toolList"));
        // Any toolType other than 4 is treated as equipment and only replaces the bag list. With
        // 4, the jade caches are refilled and, if HC_UI is open, its list is redrawn.
        if (result.GetInt("toolType") != 4)
        {
            sbf.set_equiplist(tools);
            return;
        }
        sbf.set_jewellist(tools);
        sbf.set_numjewellist(getb_numList(tools));
        if (sbf.now_in_trueUI("HC_UI"))
        {
            sbf.transform.FindChild("HC_UI").GetComponent<HCManager>().SetBaoshiList(tools);
        }
    }

    //可镶嵌的玉石按顺序编号 0,1,2...（镶嵌页按编号四个一页）
    Dictionary<int, CitemInfo> getb_numList(Dictionary<int, CitemInfo> tools)
    {
        Dictionary<int, CitemInfo> list = new Dictionary<int, CitemInfo>();
        foreach (CitemInfo item in tools.Values)
        {
            // Each key is list.Count before the Add, so keys run 0, 1, 2 in the order of
            // tools.Values; for example, three jades get keys 0, 1 and 2 whatever their tool ids.
            list.Add(list.Count, item);
        }
        return list;
    }

    //强化预览
    QHManager.QHDate getb_QHDate(ISFSObject result)
    {
        QHManager.QHDate qh = new QHManager.QHDate();
        qh.qianghuaxiaoguo = getb_item(result.GetSFSObject("aftStrength"));
        qh.success = result.GetInt("success");
        qh.cost = result.GetInt("cost");
        qh.frind_info = result.GetUtfString("friendInfo");
        qh.effect = result.GetUtfString("friendEffect");
        return qh;
    }

    //铸造预览：铸造以后的装备、材料（有的/要的）、直接打造的元宝
    ZZManager.ZZDate getb_ZZDate(ISFSObject result)
    {
        ZZManager.ZZDate zz = new ZZManager.ZZDate();
        zz.aftEquipment = getb_item(result.GetSFSObject("aftEquipment"));
        ISFSArray materials = result.GetSFSArray("materialInfo");
        // The order of materialInfo is kept: cailiaos[i] is the i-th material, with the required
        // and held counts side by side.
        zz.cailiaos = new ZZManager.cailiao[materials.Count];
        for (int i = 0; i < materials.Count; i++)
        {
            ISFSObject m = materials.GetSFSObject(i);
            zz.cailiaos[i] = new ZZManager.cailiao();
            zz.cailiaos[i].name = m.GetUtfString("name");
            zz.cailiaos[i].requireCount = m.GetInt("requireCount");
            zz.cailiaos[i].count = m.GetInt("count");
        }
        zz.cost = result.GetInt("cost");
        zz.info = result.GetUtfString("info");
        return zz;
    }

    //铸造预览到了，打造按钮才能点
    void SetCastMetalInfo(ISFSObject result)
    {
        SBFManager sbf = UISystemManager.uiManager.sbfUI;
        // A preview that arrives after the cast page has closed is dropped, and the forge button
        // is left as it was.
        if (!sbf.now_in_trueUI("ZZ_UI"))
        {
            return;
        }
        sbf.Set_castMetaLinfo(getb_ZZDate(result));
        // The button is enabled only after Set_castMetaLinfo has stored the preview, so pressing
        // it finds the preview in place.
        sbf.transform.FindChild("ZZ_UI").GetComponent<ZZManager>().can_DZ(true);
    }

    //强化、铸造以后：换掉这件装备，重新显示（穿着的 reset_equipinfo，背包里挑的 reset_b_equipinfo）
    void SetSmithedEquipment(ISFSObject result)
    {
        SBFManager sbf = UISystemManager.uiManager.sbfUI;
        CitemInfo item = getb_item(result.GetSFSObject("newEquipment"));
        // Both caches are updated before any redraw, so the redraw reads the new item.
        ReplaceEquipment(sbf.get_equip_list(), sbf.get_equiplist(), item);
        int hero_id = 0;
        // The hero id comes from the enhance page if it is open, else from the cast page; if
        // neither is open, it stays 0.
        if (sbf.qh_ui() != null)
        {
            hero_id = sbf.qh_ui().hero_id;
        }
        else if (sbf.now_in_trueUI("ZZ_UI"))
        {
            hero_id = sbf.transform.FindChild("ZZ_UI").GetComponent<ZZManager>().hero_id;
        }
        // -1 marks an item picked from the bag, which is redrawn alone by its myToolId; any other
        // value, 0 included, redraws the worn equipment.
        if (hero_id == -1)
        {
            sbf.reset_b_equipinfo(item.myToolId);
        }
        else
        {
            sbf.reset_equipinfo();
        }
    }

    //改过的装备换掉缓存里同一件：武将身上的或背包里的
    void ReplaceEquipment(Dictionary<int, heroequip> heroes, Dictionary<int, CitemInfo> bag, CitemInfo item)
    {
        foreach (heroequip h in heroes.Values)
        {
            // Only slots 1 to 4 are scanned. Every matching slot across all heroes is replaced,
            // not just the first match.
            for (int i = 1; i < 5; i++)
            {
                if (h.equipments[i] != null && h.equipments[i].myToolId == item.myToolId)
                {
                    h.equipments[i] = item;
                }
            }
        }
        // The bag entry is replaced only if its id is already there; an item that is not in the
        // bag is not added.
        if (bag.ContainsKey(item.myToolId))
        {
            bag[item.myToolId] = item;
        }
    }

    //合成以后：新的玉石列表（newJadeList）重新排到合成页
    void RefreshBaoshiList(HCManager hc, Dictionary<int, CitemInfo> jades)
    {
        // With no compound page open, nothing is drawn; the caller has already refilled the jade
        // caches.
        if (hc == null)
        {
            return;
        }
        // The old list, effects and results are cleared before the new list is laid out.
        hc.destory_list();
        hc.clear_tx();
        hc.clear_xiaoguo();
        hc.SetBaoshiList(jades);
    }

    void SetBlacksmithCompounded(ISFSObject result)
    {
        SBFManager sbf = UISystemManager.uiManager.sbfUI;
        Dictionary<int, CitemInfo> jades = getb_itemList(result.GetSFSArray("newJadeList"));
        sbf.set_jewellist(jades);
        sbf.set_numjewellist(getb_numList(jades));
        // HC_UI may be closed; RefreshBaoshiList then does nothing.
        Transform hc = sbf.transform.FindChild("HC_UI");
        RefreshBaoshiList(hc != null ? hc.GetComponent<HCManager>() : null, jades);
    }
}
