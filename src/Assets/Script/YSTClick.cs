/*
 * Routes clicks on panel widgets by the GameObject's own name: OnClick switches on transform.name
 * and calls the matching handler, so one script serves heads, equipment slots, paging arrows, bag
 * buttons and a confirm button. Most handlers read the current mode from ystUI.ui_type and forward
 * to the panel manager for that mode, reached either through ystUI lookups or by walking a fixed
 * number of parents up the hierarchy. id holds a hero, item or jade id depending on the widget,
 * and equipid gates the two send buttons. Choosing an equipment item ends in load_equip, which
 * stores it in ystUI.equip_save and reloads a details window.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Sfs2X.Entities;

public class YSTClick : MonoBehaviour
{
    public int equipid;
    private XQManager xq;
    /// <summary>
    /// -1 means no id has been assigned; a "RoleHead" with id -1 ignores clicks.
    /// </summary>
    public int id = -1;
    public void SetId(int _id)
    {
        id = _id;
    }
    public int GetId()
    {
        return id;
    }
        /// <summary>
        /// "hole" and any name not listed do nothing.
        /// </summary>
        public void OnClick()
    {
        switch (transform.name)
        {
            case "hole":
                break;
            case "RoleHead":
                if (id == -1)
                    return;
                ChooseRole();
                break;
            case "RoleHead_b":
                Choose_b_Role();
                break;
            case "weapon":
                // The numbers 1 to 4 are the indices into heroequip.equipments used for weapon,
                // fangju, jewelry1 and jewelry2.
                equip_info(1, true);
                break;
            case "fangju":
                equip_info(2, true);
                break;
            case "jewelry1":
                equip_info(3, true);
                break;
            case "jewelry2":
                equip_info(4, true);
                break;
            case "one_time":
                dkmothen();
                break;
            case "max_time":
                maxdk_mothen();
                break;
            case "BB_UI"://进入背包
                Click_BB_btn();
                // The bag panel is loaded first, then ystUI's own equipment dictionary is passed
                // back to SetBBDate to fill it.
                Dictionary<int, CitemInfo> havedic = new Dictionary<int, CitemInfo>();
                havedic = UISystemManager.uiManager.ystUI.get_have_equip();
                UISystemManager.uiManager.ystUI.SetBBDate(havedic);
                break;
            case "_close"://退出背包
                bag_close();
                // bag_close runs before the bag panel, this object's parent, is destroyed.
                Destroy(transform.parent.gameObject);
                break;
            case "Up":
                xq = UISystemManager.uiManager.ystUI.xq();
                if (xq.yushi_info_count != 0)
                {
                    // Pages the jade list four entries at a time; Up steps back only when not
                    // already at 0.
                    xq.Set_yushi_info(xq.yushi_info_count - 4);
                }
                break;
            case "Down":
                xq = UISystemManager.uiManager.ystUI.xq();
                Dictionary<int, CitemInfo> yushidic = new Dictionary<int, CitemInfo>();
                yushidic = UISystemManager.uiManager.ystUI.get_numjewellist();
                // Down moves on only if the next page starts inside the list: with 10 entries, 4
                // becomes 8, but 8 stays because 12 is not below 10.
                if (xq.yushi_info_count + 4 < yushidic.Count)
                {
                    xq.Set_yushi_info(xq.yushi_info_count + 4);
                }
                break;
            case "Baoshi_role":
                Choose_jewel_Role();
                break;
            case "hecheng":
                hecheng();
                break;
        }
    }
    void bag_close()
    {
        switch (UISystemManager.uiManager.ystUI.ui_type)
        {
            case yst_ui_type.dk:
                DKManager dk = UISystemManager.uiManager.ystUI.dk();
                // In dk mode, replays a click on the object held in dk.general_list.choose, so its
                // own OnClick handler runs again once the bag closes.
                dk.general_list.choose.GetComponent<YSTClick>().OnClick();
                break;
        }
    }
    void ChooseRole()
    {
        // Assumes a fixed layout: the head list component two parents up and the panel manager
        // three parents up.
        WJ_head_List whl = transform.parent.parent.GetComponent<WJ_head_List>();
        whl.Set_Head_Choose(transform);
        yst_ui_type type = UISystemManager.uiManager.ystUI.ui_type;
        heroequip he = UISystemManager.uiManager.ystUI.getchoosec_heroequip(id);
        switch (type)
        {
            case yst_ui_type.dk:
                DKManager dk = transform.parent.parent.parent.GetComponent<DKManager>();
                // Clicking the hero already selected leaves the panel unchanged; otherwise
                // equip_id is reset to 0 and the clear_ calls run before the new hero's equipment
                // is set.
                if (dk.hero_id == id)
                    break;
                dk.hero_id = id;
                dk.equip_id = 0;
                dk.clear_hole();
                dk.clear_info();
                dk.clear_choose_tx();
                dk.setequipment(he);
                dk.choose_eq(he);
                break;
            case yst_ui_type.xq:
                XQManager xq = transform.parent.parent.parent.GetComponent<XQManager>();
                if (xq.hero_id == id)
                    break;
                xq.hero_id = id;
                xq.equip_id = 0;
                xq.clear_choose_tx();
                xq.setequipment(he);
                xq.choose_eq(he);
                break;
            case yst_ui_type.hc:
                QHManager qh = transform.parent.parent.parent.GetComponent<QHManager>();
                if (qh.hero_id == id)
                    break;
                qh.hero_id = id;
                // The hc mode also sets role_hero_id and hands the equipment to sbfUI instead of
                // the panel itself.
                qh.role_hero_id = id;
                qh.equip_id = 0;
                qh.clear_tx();
                qh.setequipment(he, id);
                UISystemManager.uiManager.sbfUI.choose_eq(he);
                break;
        }

    }
    public void equip_info(int type, bool check)
    {
        yst_ui_type t_type = UISystemManager.uiManager.ystUI.ui_type;
        heroequip he = UISystemManager.uiManager.ystUI.getchoosec_heroequip(id);
        DKManager dk = UISystemManager.uiManager.ystUI.dk();
        XQManager xq = UISystemManager.uiManager.ystUI.xq();

        switch (t_type)
        {
            case yst_ui_type.dk:
                dk.clear_choose_tx();
                dk.choose_eq_type = type;
                // In dk mode the slot's equipment fills the holes for this hero id and the
                // "Choose" sprite beside this slot is switched on; hc mode does nothing.
                dk.SetHoles(he.equipments[type], id);
                transform.parent.FindChild("Choose").GetComponent<UISprite>().enabled = true;
                load_equip(he.equipments[type]);
                break;
            case yst_ui_type.xq:
                xq.choose_eq_type = type;
                xq.clear_choose_tx();
                xq.set_choose_info(he.equipments[type]);
                xq.eq_choose(type);
                load_equip(he.equipments[type]);
                break;
            case yst_ui_type.hc:
                break;
        }
    }
    void dkmothen()
    {
        // Both send handlers do nothing while equipid is -1; otherwise DKManager receives the
        // named message through Unity's SendMessage.
        if (equipid == -1)
            return;
        UISystemManager.uiManager.ystUI.dk().SendMessage("once_dk");
    }
    void maxdk_mothen()
    {
        if (equipid == -1)
            return;
        UISystemManager.uiManager.ystUI.dk().SendMessage("maxdk");
    }
    void Click_BB_btn()
    {
        Transform tf = UISystemManager.uiManager.ystUI.transform;
        UISystemManager.uiManager.GetLoadUI(tf.name, tf, "BB_UI", false);
    }

    void Choose_b_Role()
    {
        EquipListChoose elc = transform.parent.parent.GetComponent<EquipListChoose>();
        if (elc == null)
            return;
        elc.SetChooseRolePos(transform);
        CitemInfo item = UISystemManager.uiManager.ystUI.getitem_equip(id);
        int type = UISystemManager.uiManager.ystUI.get_bb_equip_type(item);
        yst_ui_type t_type = UISystemManager.uiManager.ystUI.ui_type;
        DKManager dk = UISystemManager.uiManager.ystUI.dk();
        switch (t_type)
        {
            case yst_ui_type.dk:
                dk.clear_choose_tx();
                // A bag item passes -1 in place of a hero id; the xq branch likewise sets hero_id
                // to -1 and uses the item's myToolId as equip_id.
                dk.SetHoles(item, -1);
                load_equip(item);
                break;
            case yst_ui_type.xq:
                XQManager xq = transform.parent.parent.parent.parent.FindChild("XQ_UI").GetComponent<XQManager>();
                xq.hero_id = -1;
                xq.equip_id = item.myToolId;
                xq.set_choose_info(item);
                load_equip(item);
                break;
        }
    }
    void load_equip(CitemInfo equip)
    {
        UISystemManager.uiManager.ystUI.equip_save = equip;
        // Any existing details window under ystUI is destroyed before a new one is loaded, which
        // keeps a single "windows" child.
        if (UISystemManager.uiManager.ystUI.transform.FindChild("windows"))
        {
            UISystemManager.uiManager.DestroyResources(UISystemManager.uiManager.ystUI.transform.FindChild("windows").gameObject);
        }
        UISystemManager.uiManager.GetLoadWondows("Ground/windows");
        // The freshly loaded window is found by name under the UI manager and moved under ystUI.
        UISystemManager.uiManager.transform.FindChild("windows").parent = UISystemManager.uiManager.ystUI.transform;
    }
    void Choose_jewel_Role()
    {
        EquipListChoose elc = transform.parent.parent.GetComponent<EquipListChoose>();
        if (elc == null)
            return;
        elc.SetChooseRolePos(transform);
        YSTClick choosebtn = UISystemManager.uiManager.ystUI.hc().transform.FindChild("hecheng").GetComponent<YSTClick>();
        CitemInfo item = UISystemManager.uiManager.ystUI.getitem_yushi(id);
        // Copies this jade's id onto the "hecheng" button so its later confirm request names the
        // same item.
        choosebtn.id = id;
        HCManager hc = UISystemManager.uiManager.ystUI.hc();
        hc.choose_id = equipid;
        hc.Setbaoshi_info(item);
        SFSObject o = new SFSObject();
        o.PutInt("myToolId", id);
        // The request goes out after the panel has been updated locally.
        _System.netWorld.Sendqestion("Jade.compoundJade", o, false); 
    }
    void hecheng()
    {
        HCManager hc = transform.parent.GetComponent<HCManager>();
        SFSObject o = new SFSObject();
        o.PutInt("myToolId", id);
        _System.netWorld.Sendqestion("Jade.confirmCompoundJade", o, false);
        // canhecheng is cleared right after the confirm request is sent.
        hc.canhecheng = false;
    }
}
