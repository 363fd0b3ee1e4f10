/*
 * Turns the jade-table (Jade) replies into data for YSTManager and the sub-pages it holds: hero
 * and equipment lists, backpack tools, jade lists, and the equipment returned after drilling or
 * mounting. Each handler gets ystUI from UIManager, writes YSTManager's lists first, and then
 * refreshes the drill (dk), mount (xq) or compound (hc) page. It returns early when that page is
 * null. After drilling or mounting, ReplaceEquipment is given the hero equipment list, the
 * backpack list and the new item.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

/*
 * 玉石台（Jade）：返回数据的解析
 *   键名同 Constants：heroList, toolList, toolType, mountCostParam, hole, holeId, newEquipment, newJadeList；
 *   打孔信息、合成预览原样交给 DKManager.set_drillinfo、HCManager.show_msg
 *   打孔、镶嵌以后的返回带着改过的装备（newEquipment），镶嵌还带着新的玉石列表（newJadeList）
 */
public partial class NetWorld
{
    //武将和背包里的装备；城里、书、任务直接打开的玉石台还没有分页，先放上打孔页
    void SetJadeHeroList(ISFSObject result)
    {
        YSTManager yst = UISystemManager.uiManager.ystUI;
        // If the window is on the drill type but has no drill page, the DK_UI page is loaded under
        // the YST window before the lists are set and set_ui runs.
        if (yst.ui_type == yst_ui_type.dk && yst.dk() == null)
        {
            UISystemManager.uiManager.GetLoadUI("YST", yst.transform, "DK_UI");
        }
        ISFSArray heroes = result.GetSFSArray("heroList");
        yst.set_herolist(getb_heroList(heroes));
        yst.set_eqlist(getb_heroequipList(heroes));
        yst.set_have_equip(getb_itemList(result.GetSFSArray("toolList")));
        // mountCostParam is optional. Without it, xiangqian_param keeps the value it already had.
        if (result.ContainsKey("mountCostParam"))
        {
            yst.xiangqian_param = result.GetInt("mountCostParam");
        }
        yst.set_ui(result);
    }

    //道具：装备给背包，玉石给镶嵌页和合成页
    void SetJadeToolList(ISFSObject result)
    {
        YSTManager yst = UISystemManager.uiManager.ystUI;
        Dictionary<int, CitemInfo> tools = getb_itemList(result.GetSFSArray("toolList"));
        // toolType 4 means a jade list. Any other type is equipment for the backpack, and the
        // method ends there without touching the jade pages.
        if (result.GetInt("toolType") != 4)
        {
            yst.set_have_equip(tools);
            return;
        }
        yst.set_jewellist(tools);
        yst.set_numjewellist(getb_numList(tools));
        // The compound and mount pages are refreshed only if they are open. The mount page's
        // Set_yushi_info is called with 0 here.
        if (yst.hc() != null)
        {
            yst.hc().SetBaoshiList(tools);
        }
        if (yst.xq() != null)
        {
            yst.xq().Set_yushi_info(0);
        }
    }

    //打孔以后：换掉这件装备，重新显示它的孔，再放打孔特效（一键打孔接着打）
    void SetHoleMade(ISFSObject result, bool oneKey)
    {
        YSTManager yst = UISystemManager.uiManager.ystUI;
        CitemInfo item = getb_item(result.GetSFSObject("newEquipment"));
        // The lists are replaced before the drill page is checked, so YSTManager stays current
        // even when dk() is null and the method returns.
        ReplaceEquipment(yst.get_eqlist(), yst.get_have_equip(), item);
        DKManager dk = yst.dk();
        if (dk == null)
        {
            return;
        }
        dk.SetHoles(item, dk.hero_id);
        // For a one-key drill, max_con_dk carries on the batch. A single drill plays its effect on
        // the hole number read from the reply.
        if (oneKey)
        {
            dk.max_con_dk();
        }
        else
        {
            dk.show_dk_ef(result.GetInt("hole"));
        }
    }

    //镶嵌、摘除以后：换掉这件装备和玉石列表，重新显示孔和玉石，再提示
    void SetJadeMounted(ISFSObject result)
    {
        YSTManager yst = UISystemManager.uiManager.ystUI;
        CitemInfo item = getb_item(result.GetSFSObject("newEquipment"));
        ReplaceEquipment(yst.get_eqlist(), yst.get_have_equip(), item);
        // newJadeList is optional here. Without it, both jade lists stay as they were and only the
        // equipment changes.
        if (result.ContainsKey("newJadeList"))
        {
            Dictionary<int, CitemInfo> jades = getb_itemList(result.GetSFSArray("newJadeList"));
            yst.set_jewellist(jades);
            yst.set_numjewellist(getb_numList(jades));
        }
        XQManager xq = yst.xq();
        if (xq == null)
        {
            return;
        }
        xq.set_choose_info(item);
        // The jade info is redrawn with the page's own yushi_info_count. set_warm is given the
        // holeId from the reply for the notice.
        xq.Set_yushi_info(xq.yushi_info_count);
        xq.set_warm(result.GetInt("holeId"));
    }

    /// <summary>
    /// After a confirmed compound, newJadeList replaces both jade lists, and the same dictionary
    /// goes to RefreshBaoshiList together with whatever hc() returns.
    /// </summary>
    void SetJadeCompounded(ISFSObject result)
    {
        YSTManager yst = UISystemManager.uiManager.ystUI;
        Dictionary<int, CitemInfo> jades = getb_itemList(result.GetSFSArray("newJadeList"));
        yst.set_jewellist(jades);
        yst.set_numjewellist(getb_numList(jades));
        RefreshBaoshiList(yst.hc(), jades);
    }
}
