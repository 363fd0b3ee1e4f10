/*
 * Builds the palace data objects for the salary, levy and promotion pages from replies, and makes
 * sure the matching palace page is loaded before its data is set. GroundPage returns when the page
 * is already in the palace window. Otherwise it clears the window, loads the page and selects its
 * tab. SetHeroPage uses the same GroundPage path, then waits one frame through a coroutine and
 * calls itself again to fill the page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

/*
 * 官邸（Palace）：返回数据的解析和官邸的分页
 *   俸禄、强征、升官的键名同 Constants（Postion, CanGetSalary, UseGold ...），类里没有常量的用字段名
 *   回复到达时官邸没打开对应的分页（主城、书、任务、竞技场直接发来的请求）就像点标签一样放上分页
 */
public partial class NetWorld
{
    //俸禄页
    FLManager.FLDate getb_FLDate(ISFSObject result)
    {
        // Each wire key is copied into a new FLDate. The strings are the server's field names, so
        // renaming an FLDate field does not change which key is read.
        FLManager.FLDate fl = new FLManager.FLDate();
        fl.Postion = result.GetUtfString("Postion");
        fl.CurReputation = result.GetInt("CurReputation");
        fl.CanGetSalary = result.GetBool("CanGetSalary");
        fl.CanForce = result.GetBool("CanForce");
        fl.Coin = result.GetInt("Coin");
        fl.Jianghun = result.GetInt("Jianghun");
        fl.UseGold = result.GetInt("UseGold");
        fl.UseGold10 = result.GetInt("UseGold10");
        fl.UseGold20 = result.GetInt("UseGold20");
        fl.Event = result.GetUtfString("Event");
        fl.qiangzheng_money = result.GetInt("qiangzheng_money");
        return fl;
    }

    //强征以后
    FLManager.QZDate getb_QZDate(ISFSObject result)
    {
        FLManager.QZDate qz = new FLManager.QZDate();
        qz.UseGold = result.GetInt("UseGold");
        qz.UseGold10 = result.GetInt("UseGold10");
        qz.UseGold20 = result.GetInt("UseGold20");
        qz.CanForce = result.GetBool("CanForce");
        qz.Event = result.GetUtfString("Event");
        return qz;
    }

    //升官页：最高官职时没有 NextPostion
    SGMannager.SGDate getb_SGDate(ISFSObject result)
    {
        SGMannager.SGDate sg = new SGMannager.SGDate();
        sg.CurPostion = result.GetUtfString("CurPostion");
        sg.CurReputation = result.GetInt("CurReputation");
        sg.CurCoin = result.GetInt("CurCoin");
        sg.CurJianghun = result.GetInt("CurJianghun");
        sg.CurMsg = result.GetUtfString("CurMsg");
        sg.NextPostion = result.GetUtfString("NextPostion");
        sg.NextReputation = result.GetInt("NextReputation");
        sg.NextCoin = result.GetInt("NextCoin");
        sg.NextJianghun = result.GetInt("NextJianghun");
        sg.NextMsg = result.GetUtfString("NextMsg");
        sg.Upgrade = result.GetBool("Upgrade");
        return sg;
    }

    //官邸的分页（tab：标签序号）：不在就放上，和 UIManager.JumpToUI 一样
    void GroundPage(string page, int tab)
    {
        GDManager gd = UISystemManager.uiManager.gdUI;
        // A loaded page returns at once, so a repeated reply neither reloads the window nor resets
        // the selected tab.
        if (gd.GetUI(page) != null)
        {
            return;
        }
        // What the window holds is removed before the new page is loaded under it.
        gd.DeleteObject();
        UISystemManager.uiManager.GetLoadUI(gd.name, gd.transform, page, false);
        // TabManager_h is optional. Without it the page still loads, but no tab is selected.
        TabManager_h tabs = gd.GetComponent<TabManager_h>();
        if (tabs != null)
        {
            tabs.set_first(tab);
        }
    }

    //武将页：武将、武将身上的装备（HeroList），背包里的装备（toolList）
    void SetHeroPage(ISFSObject result)
    {
        GDManager gd = UISystemManager.uiManager.gdUI;
        // The hero page is missing when the reply came from outside the palace, so it is placed
        // under tab 1 first.
        if (gd.GetUI("General_UI") == null)
        {
            //分页刚放上：等它的 Start 跑过再填（和点了标签、回复后到一样）
            GroundPage("General_UI", 1);
            StartCoroutine(SetHeroPageLater(result));
            return;
        }
        // HeroList feeds both a CHero dictionary and a heroequip dictionary, each keyed by heroId.
        // The reply's heroId picks which hero SetWJDate shows.
        ISFSArray heroes = result.GetSFSArray("HeroList");
        Dictionary<int, CHero> heroList = getb_heroList(heroes);
        gd.set_hero_list(heroList);
        gd.set_equip_list(getb_heroequipList(heroes));
        gd.set_equiplist(getb_itemList(result.GetSFSArray("toolList")));
        gd.SetWJDate(heroList, result.GetInt("heroId"));
    }

    /// <summary>
    /// After one frame, SetHeroPage runs again. If the page is found, it is filled. If it is still
    /// missing, GroundPage and this wait run again.
    /// </summary>
    IEnumerator SetHeroPageLater(ISFSObject result)
    {
        yield return null;
        SetHeroPage(result);
    }
}
