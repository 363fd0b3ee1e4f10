/*
 * Drives a screen that lists heroes and shows the chosen hero's four equipment slots. It
 * highlights one item, puts its current stats on the "b" labels, and fills the "a" labels with a
 * result item, material counts and info taken from a ZZDate. SetStart resets everything and
 * selects the first filled slot of the hero at key 0. Choosing an item below quality 4 sends a
 * Blacksmith.castMetal request and greys the DZ button; quality 4 or higher only clears the "a"
 * side. setequipment enables the DZ button whenever the hero has any item.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Core;
using LitJson;
using Sfs2X;
public class ZZManager : MonoBehaviour {
    /// <summary>
    /// Last ZZDate passed to Set_cailiao; Get_cailiao hands it back.
    /// </summary>
    public ZZDate save_cailiao;
    public int hero_id;
    public int role_hero_id;
    /// <summary>
    /// myToolId of the selected item, sent with hero_id in castMetal requests.
    /// </summary>
    public int equip_id;
    #region 界面
    public UISprite weapon;
    public UISprite fangju;
    public UISprite jewelry1;
    public UISprite jewelry2;
    public UISprite b_tx;
    public UISprite a_tx;
    public UILabel b_name;
    public UILabel a_name;
    public UILabel b_str_level;
    public UILabel a_str_level;
    public UILabel b_shuxing;
    public UILabel a_shuxing;
    public UILabel cailiao_name1;
    public UILabel cailiao_num1;
    public UILabel cailiao_name2;
    public UILabel cailiao_num2;
    public UILabel cailiao_name3;
    public UILabel cailiao_num3;
    public UILabel cailiao_name4;
    public UILabel cailiao_num4;

    #endregion
    /// <summary>
    /// Selected slot 1 to 4, matching equipments[] indices: 1 is shown on weapon, 2 on fangju, 3 on
    /// jewelry1 and 4 on jewelry2. It also picks which stat line both sides show.
    /// </summary>
    public int type = 0;
    public int cost = 0;
    public string after_toolindexname;
    public UISprite change_sp;
    /// <summary>
    /// Mirrors the DZ button state that setequipment sets.
    /// </summary>
    public bool can_dz = false;
    [SerializeField]
    private UILabel area;
    /// <summary>
    /// Strengthen level of the selected item, compared with the result level so that a drop is
    /// coloured red.
    /// </summary>
    public int save_level = 0;
    /// <summary>
    /// One result: the item it would produce, the materials it needs, the cost and a text shown in
    /// the area label.
    /// </summary>
    public class ZZDate
    {
        public CitemInfo aftEquipment;
        public cailiao[] cailiaos;
        public int cost;
        public string info;
    }
    /// <summary>
    /// One material: how many are owned (count) against how many are needed (requireCount).
    /// </summary>
    public class cailiao
    {
        public string name;
        public int requireCount;
        public int count;
    }
    /// <summary>
    /// With no heroes the screen is left as the scene set it.
    /// </summary>
    void Awake() {
        if (UISystemManager.uiManager.sbfUI.get_hero_list().Count == 0) {
            return;
        }
        SetStart();
    }
    /// <summary>
    /// Order matters here: setequipment enables the DZ button if any slot is filled, and choose_eq
    /// may then grey it again while it sends a castMetal request. This always starts from hero key
    /// 0 and equip_id 0. If the hero has no items, nothing is selected and both sides stay cleared.
    /// </summary>
    public void SetStart() {
        Dictionary<int, CHero> _heroList = UISystemManager.uiManager.sbfUI.get_hero_list();
        can_DZ(false);
        SetHeroCount(_heroList);
        int key_id = 0;
        heroequip eq = UISystemManager.uiManager.sbfUI.getchoosec_heroequip(key_id);
        this.hero_id = key_id;
        equip_id = 0;
        clear_tx();
        clear_choose_tx();
        setequipment(eq, key_id);
        choose_eq(eq);
        Transform trans = transform.FindChild("general_list");
        // Highlights the first entry under the list's Panel.
        trans.GetComponent<WJ_head_List>().Set_Head_Choose(trans.FindChild("Panel").GetChild(0));
    }
    /// <summary>
    /// Picks the lowest filled slot from 1 to 4; index 0 is not checked. For example, no weapon but
    /// armour in slot 2 gives type 2. With all four slots empty it returns without changing type or
    /// equip_id.
    /// </summary>
    public void choose_eq(heroequip h) {
        #region
        int num = 0;
        if (h.equipments[1] != null) {
            num = 1;
        }
        else if (h.equipments[2] != null) {
            num = 2;
        }
        else if (h.equipments[3] != null) {
            num = 3;
        }
        else if (h.equipments[4] != null) {
            num = 4;
        }
        else { 
            return;
        }
        type = num;
        equip_id = h.equipments[num].myToolId;
        choose_equip(h, num);
        #endregion
    }
    /// <summary>
    /// Shows the item's current stats first, then either requests the result (quality below 4) or
    /// clears the "a" side. The highlight is moved last.
    /// </summary>
    public void choose_equip(heroequip eq, int _type) {
        #region
        Setequip_info(eq.equipments[_type], _type);
        if (eq.equipments[_type].quality < 4) {
            SFSObject parameters = new SFSObject();
            parameters.PutInt("myToolId", equip_id);
            parameters.PutInt("heroId", hero_id);
            _System.netWorld.Sendqestion("Blacksmith.castMetal", parameters, false);
            can_DZ(false);
        }
        else {
            clear_a_tx();
        }
        eq_choose(_type);
        #endregion
    }
    public void Set_cailiao(ZZDate zzdate) {
        save_cailiao = zzdate;
    }
    /// <summary>
    /// Returns the stored ZZDate, or null if none has been set.
    /// </summary>
    public ZZDate Get_cailiao(ZZDate zzdate) {
        if (save_cailiao== null) {
            return null;
        }
        return save_cailiao;
    }
    /// <summary>
    /// Does nothing if the general_list child is missing.
    /// </summary>
    public void SetHeroCount(Dictionary<int , CHero> _list) {
        Transform trans = transform.FindChild("general_list");
        if (trans == null) {
            return;
        }
        trans.GetComponent<WJ_head_List>().Set_head_List(_list);
    }
    /// <summary>
    /// type picks the stat: 1 attack, 2 defense, 3 life, 4 fight_speed as a percent, so 0.15 shows
    /// as 15%. Any other type leaves the old stat text. The name gets the quality colour prefix,
    /// and strengthenLevel is kept in save_level.
    /// </summary>
    public void Setequip_info(CitemInfo item , int type) {
        #region 同侧显示
        Tools tool = _System.dateBase.toolinfo[item.toolIndexName];
        if (!b_tx.enabled) {
            b_tx.enabled = true;
        }
        b_tx.spriteName = tool.tu_name;
        string quai = _System.pubElemt.GetQuali_Color(item.quality);
        b_name.text = quai + item.name.ToString();
        save_level = item.strengthenLevel;
        b_str_level.text = "Lv" + save_level.ToString();
        switch (type) { 
            case 1:
                b_shuxing.text = "攻击[00aeef]+" + item.attack.ToString();
                break;
            case 2:
                b_shuxing.text = "防御[00aeef]+" + item.defense.ToString();
                break;
            case 3:
                b_shuxing.text = "血量[00aeef]+" + item.life.ToString();
                break;
            case 4:
                b_shuxing.text = "战意[00aeef]+" + (item.fight_speed*100).ToString()+"%";
                break;
        }
        #endregion
    }
    /// <summary>
    /// The stat line is chosen by the type field, not by the item, so choose_eq must have set type
    /// first. The result's toolIndexName and cost are cached in fields.
    /// </summary>
    public void Set_castMetaLinfo(ZZDate zzdate) {
        Set_cailiao(zzdate);
        after_toolindexname = zzdate.aftEquipment.toolIndexName;
        cost = zzdate.cost;
        #region 强化后信息显示
        Tools tool = _System.dateBase.toolinfo[zzdate.aftEquipment.toolIndexName];
        if (!a_tx.enabled) {
            a_tx.enabled = true;
        }
        a_tx.spriteName = tool.tu_name;
        string col = _System.pubElemt.GetCol()[1];
        string quai = _System.pubElemt.GetQuali_Color(zzdate.aftEquipment.quality);
        a_name.text = quai + zzdate.aftEquipment.name.ToString();
        int level = zzdate.aftEquipment.strengthenLevel;
        string col_lv = string.Empty;
        // A lower result level is shown in red: with save_level 5 and level 3 the label reads
        // Lv[ff2222]3.
        if (level < save_level) {
            col_lv = "[ff2222]";
        }
        a_str_level.text = "Lv" + col_lv+ level.ToString();
        area.text = "[00CC00]"+zzdate.info;
        switch (type) { 
            case 1:
                a_shuxing.text = "攻击[00aeef]+" + zzdate.aftEquipment.attack.ToString();
                break;
            case 2:
                a_shuxing.text = "防御[00aeef]+" + zzdate.aftEquipment.defense.ToString();
                break;
            case 3:
                a_shuxing.text = "血量[00aeef]+" + zzdate.aftEquipment.life.ToString();
                break;
            case 4:
                a_shuxing.text = "战意[00aeef]+" + (zzdate.aftEquipment.fight_speed*100).ToString()+"%";
                break;
        }
        setcailiao(zzdate);
        #endregion
    }
    /// <summary>
    /// Material i goes to child cailiao(i+1). Owned below required shows red, otherwise green; for
    /// example, 2 of 5 gives ([ff2222]2[-]/5).
    /// </summary>
    public void setcailiao(ZZDate zzdate) {
        if (zzdate.cailiaos.Length > 0) {
            for (int i = 0; i < zzdate.cailiaos.Length; i++) {
                UILabel cai_name = transform.FindChild("cailiao"+(i+1).ToString()).FindChild("name").GetComponent<UILabel>();
                cai_name.text = zzdate.cailiaos[i].name;
                UILabel cai_num = transform.FindChild("cailiao" + (i + 1).ToString()).FindChild("num").GetComponent<UILabel>();
                if(zzdate.cailiaos[i].count<zzdate.cailiaos[i].requireCount){
                    cai_num.text = "([ff2222]"+zzdate.cailiaos[i].count+"[-]/"+zzdate.cailiaos[i].requireCount+")";
                }
                else{
                    cai_num.text = "([00CC00]"+zzdate.cailiaos[i].count+"[-]/"+zzdate.cailiaos[i].requireCount+")";
                }
            }
        }
    }
    /// <summary>
    /// For each slot 1 to 4, a filled slot shows its icon, enables its collider so it can be
    /// clicked, and passes id to its SBFClick. An empty slot hides the icon and disables the
    /// collider. can_dz and the DZ button end up true if at least one slot is filled.
    /// </summary>
    public void setequipment(heroequip eq , int id) {
        if (eq.equipments[1] != null) {
            weapon.enabled = true;
            weapon.transform.collider.enabled = true;
            Tools tool = _System.dateBase.toolinfo[ eq.equipments[1].toolIndexName];
            weapon.spriteName = tool.tu_name;
            SBFClick zbc = weapon.transform.GetComponent<SBFClick>();
            zbc.SetId(id);
        }
        else { 
            weapon.enabled = false;
            weapon.transform.collider.enabled = false;
        }
        if (eq.equipments[2] != null) {
            fangju.enabled = true;
            fangju.transform.collider.enabled = true;
            Tools tool = _System.dateBase.toolinfo[eq.equipments[2].toolIndexName];
            fangju.spriteName = tool.tu_name;
            SBFClick zbc = fangju.transform.GetComponent<SBFClick>();
            zbc.SetId(id);
        }
        else {
            fangju.enabled = false;
            fangju.transform.collider.enabled = false;
        }
        if (eq.equipments[3] != null) {
            jewelry1.enabled = true;
            jewelry1.transform.collider.enabled = true;
            Tools tool = _System.dateBase.toolinfo[ eq.equipments[3].toolIndexName];
            jewelry1.spriteName = tool.tu_name;
            SBFClick zbc = jewelry1.transform.GetComponent<SBFClick>();
            zbc.SetId(id);
        }
        else { 
            jewelry1.enabled = false;
            jewelry1.transform.collider.enabled = false;
        }
        if (eq.equipments[4] != null) {
            jewelry2.enabled = true;
            jewelry2.transform.collider.enabled = true;
            Tools tool = _System.dateBase.toolinfo[ eq.equipments[4].toolIndexName];
            jewelry2.spriteName = tool.tu_name;
            SBFClick zbc = jewelry2.transform.GetComponent<SBFClick>();
            zbc.SetId(id);
        }
        else { 
            jewelry2.enabled = false;
            jewelry2.transform.collider.enabled = false;
        }
        if (!weapon.enabled && !fangju.enabled && !jewelry1.enabled && !jewelry2.enabled) {
            can_DZ(false);
            can_dz = false;
        }
        else {
            can_DZ(true);
            can_dz = true;
        }
    }
    /// <summary>
    /// Each slot sprite's sibling Choose sprite is its highlight. If the asked slot is already lit,
    /// nothing changes; otherwise all four are cleared and only the asked one is lit, so a type
    /// outside 1 to 4 leaves none lit.
    /// </summary>
    public void eq_choose(int type) {
        UISprite weapon_ch = weapon.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite fangju_ch = fangju.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jewelry1_ch = jewelry1.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jewelry2_ch = jewelry2.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        if (type == 1 && weapon_ch.enabled) {
            return;
        }
        else if (type == 2 && fangju_ch.enabled) {
            return;
        }
        else if (type == 3 && jewelry1_ch.enabled) {
            return;
        }
        else if (type == 4 && jewelry2_ch.enabled) {
            return;
        }
        weapon_ch.enabled = false;
        fangju_ch.enabled = false;
        jewelry1_ch.enabled = false;
        jewelry2_ch.enabled = false;
        #region
        switch (type) {
            case 1:
                weapon_ch.enabled = true;
                break;
            case 2:
                fangju_ch.enabled = true;
                break;
            case 3:
                jewelry1_ch.enabled = true;
                break;
            case 4:
                jewelry2_ch.enabled = true;
                break;
        }
        #endregion
    }
    public void clear_tx() {
        clear_a_tx();
        clear_b_tx();
    }
    public void clear_b_tx() {
        b_tx.enabled = false;
        b_name.text = string.Empty;
        b_str_level.text = string.Empty;
        b_shuxing.text = string.Empty;
    }
    /// <summary>
    /// Also empties all four material rows and the info area.
    /// </summary>
    public void clear_a_tx() {
        a_tx.enabled = false;
        a_name.text = string.Empty;
        a_str_level.text = string.Empty;
        a_shuxing.text = string.Empty;
        cailiao_name1.text = string.Empty;
        cailiao_num1.text = string.Empty;
        cailiao_name2.text = string.Empty;
        cailiao_num2.text = string.Empty;
        cailiao_name3.text = string.Empty;
        cailiao_num3.text = string.Empty;
        cailiao_name4.text = string.Empty;
        cailiao_num4.text = string.Empty;
        area.text = string.Empty;
    }
    public void clear_choose_tx() {
        UISprite weapon_ch = weapon.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite fangju_ch = fangju.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jewelry1_ch = jewelry1.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jewelry2_ch = jewelry2.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        weapon_ch.enabled = false;
        fangju_ch.enabled = false;
        jewelry1_ch.enabled = false;
        jewelry2_ch.enabled = false;
    }
    /// <summary>
    /// The yellow state also turns on the button's BoxCollider; the grey state turns it off so the
    /// button can't be pressed.
    /// </summary>
    public void can_DZ(bool can_up) {
        UISprite dzsp = transform.FindChild("DZ_UI").FindChild("Background").GetComponent<UISprite>();
        if (can_up) {
            dzsp.spriteName = "btn_yellow0";
            dzsp.transform.parent.GetComponent<BoxCollider>().enabled = true;
        }
        else {
            dzsp.spriteName = "btn_grey0";
            dzsp.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }

    }
}
