/*
 * Parses hero replies into the hero page's DJTManeger. The inherit preview becomes a
 * chuanchengDate, the owned-hero list fills the equipment and hero caches, and a soul-refining
 * result becomes the pending changes. After the list is stored, the refine and train pages are
 * told to update only if they are open. PeiYangPage reaches the train page under the hero page.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/*
 * 点将台（hero / Hero）：返回数据的解析
 *   键名同 Constants：getRecruitHeroListResult, getHeroListResult, recruitHeroResult, changeValues,
 *   conFirmLianHunResult, heritageResult, heritageHero / heritagedHero；免费炼魂次数同寻宝用 freeCount
 */
public partial class NetWorld
{
    //传承预览：继承者传承以后的等级和属性
    chuanchengDate getb_chuanchengDate(ISFSObject date)
    {
        chuanchengDate c = new chuanchengDate();
        c.level = date.GetInt("level");
        c.attack = date.GetInt("attack");
        c.intelligence = date.GetInt("intelligence");
        c.defense = date.GetInt("defense");
        c.command = date.GetInt("command");
        c.hitPoint = date.GetInt("hitPoint");
        c.power = date.GetInt("power");
        return c;
    }

    //已有的武将（hero.getHeroList）：武将、身上的装备、今天的免费炼魂次数；打开着的炼魂、培养页刷新列表
    void SetHaveHeroList(ISFSObject result)
    {
        DJTManeger djt = UISystemManager.uiManager.djtUI;
        ISFSArray heroes = result.GetSFSArray("getHeroListResult");
        djt.set_equip_list(getb_heroequipList(heroes));
        djt.SetLianHunDate(getb_heroList(heroes));
        // freeCount is optional; without it, free_cost keeps its last value.
        if (result.ContainsKey("freeCount"))
        {
            djt.free_cost = result.GetInt("freeCount");
        }
        Transform page = djt.GetChildLianHun();
        if (page != null)
        {
            page.GetComponent<LianHun>().UpdateRoleDate(true);
        }
        page = djt.transform.FindChild("PeiYang_UI");
        if (page != null)
        {
            page.GetComponent<PeiYang>().UpdateRoleDate(true);
        }
    }

    //炼魂结果：三项的变化（changeValues）等玩家保持或替换，剩下的免费次数
    void SetLianHun(ISFSObject result)
    {
        DJTManeger djt = UISystemManager.uiManager.djtUI;
        // Unlike the list reply, this reply also pushes the free count to the refine page's
        // display.
        if (result.ContainsKey("freeCount"))
        {
            djt.free_cost = result.GetInt("freeCount");
            djt.set_lianhun_free_times(djt.free_cost);
        }
        ISFSObject chang = result.GetSFSObject("changeValues");
        // The three changes come from changeValues, while heroId is read from the top level.
        djt.SetChangValue(chang.GetInt("power"), chang.GetInt("command"), chang.GetInt("intelligence"), result.GetInt("heroId"));
    }

    PeiYang PeiYangPage()
    {
        return UISystemManager.uiManager.djtUI.transform.FindChild("PeiYang_UI").GetComponent<PeiYang>();
    }
}
