/*
 * Shows one general's details on NGUI widgets. wj_info carries the stats as totals plus separate
 * bonus values. SetValue and resetInfo write the totals and add coloured "+n" suffixes only for
 * positive bonuses. chage_attribute flips between the main and secondary attribute panels.
 * setequipment fills the four equipment slots and the power/intelligence indicator. Filling the
 * general head list and the bag list is handed to the WJ_head_List and WJ_Bag_List_Manager
 * components on named child objects, found with FindChild.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plain data record read by WJManager. Integer add_* values are shown as "+n" after the matching
/// total. Float add_* rates are fractions that are multiplied by 100 and shown with "%", except
/// add_mana, which is shown as is.
/// </summary>
public class wj_info
{
    //武将信息 基础值+
    public int add_hitpoint;
    public int add_attack;
    public int add_defense;
    public int add_power;
    public int add_command;
    public int add_intelligence;
    //武将附加值
    public float add_critrate;
    public float add_miss;
    public float add_hitrate;
    public float add_mana;
    public float add_fight_speed;
    //武将信息 总值
    public int hitpoint;
    public int attack;
    public int defense;
    public int power;
    public int command;
    public int intelligence;
    public int exp;
    public int maxexp;
    public float critrate;
    public float hitrare;
    public float mana;
    public float miss;
    public float fight_speed;
    /// <summary>
    /// Unlike the other secondary values, set_infovalue shows this total rather than a bonus, and
    /// only when it is positive.
    /// </summary>
    public int speed;
    //武将技能
    public int skill_id;
    public string skill_name;
    public string skill;
    //武将名字，等级，品质，频级 
    public string name;
    public int level;
    public int quality;
    public int pinjie;
}
/// <summary>
/// 武将信息界面管理
/// </summary>
public class WJManager : MonoBehaviour {
    //一级属性中的value
    public UILabel hitpoint;
    public UILabel attack;
    public UILabel defense;
    public UILabel power;
    public UILabel command;
    public UILabel intelligence;
    //二级属性中的value
    public UILabel critrate;
    public UILabel miss;
    public UILabel speed;
    public UILabel mana;
    public UILabel hitrare;
    public UILabel fight_speed;
    //武将技能
    public UILabel skill_name;
    public UILabel skill;
    public UISprite skill_icon;
    //装备
    public UILabel weaponType;
    public UISprite weapon;
    public UISprite fangju;
    public UISprite jewelry1;
    public UISprite jewelry2;
    public int equipid;
    public int choose_equipid;
    //武力智力判断
    public UISprite _power_light;
    public UISprite _intelligence_light;
    //武将信息 名字，等级，品质，经验，势力
    public UILabel name;
    public UILabel level;
    public UISprite quality;
    public UILabel exp;
    //判断武将属性
    private int _type;
    //武将头像
    private ArrayList list = new ArrayList();
    private string general_list = "general_list";
    //选中武将ID
    public int heroid = -1;
    //属性切换类型；
    public int attribute_type = 1;

    void Start ()
    {
        name = transform.FindChild("name").GetComponent<UILabel>();
        level = transform.FindChild("level").GetComponent<UILabel>();
        chage_attribute();
    }
    //武将初始化
    public void SetHeroCount(Dictionary<int, CHero> _list)
    {
        // Returns silently when no child named "general_list" exists, so the head list is simply
        // left unfilled.
        Transform t = transform.FindChild(general_list);
        if (t == null)
        {
            return;
        }
        t.GetComponent<WJ_head_List>().Set_head_List(_list);
    }
    /// <summary>
    /// Each call flips attribute_type: 0 means the main panel is visible and 1 means the secondary
    /// panel is visible. The x scale of the "next" arrow changes sign, between -11 and 11, to
    /// mirror it. It needs a "gneral_attribute" child that holds "main_attribute" and
    /// "second_attribute", with "next" as a sibling of "main_attribute".
    /// </summary>
    public void chage_attribute()
    {
        Transform t = transform.FindChild("gneral_attribute");
        Transform main = t.FindChild("main_attribute");
        Transform second = t.FindChild("second_attribute");
        if (attribute_type == 0)
        {
            attribute_type = 1;
            UISystemManager.uiManager.set_enable(main, false, false);
            UISystemManager.uiManager.set_enable(second, true, false);
            main.parent.FindChild("next").localScale = new Vector3(-11, 16, 1);
            
        }
        else
        {
            attribute_type = 0;
            UISystemManager.uiManager.set_enable(main, true, false);
            UISystemManager.uiManager.set_enable(second, false, false);
            main.parent.FindChild("next").localScale = new Vector3(11, 16, 1);
        }
    }
    public void SetValue(wj_info wjinfo)
    {
        set_infovalue(wjinfo);
        exp.text = "EXP " + wjinfo.exp + "/" + wjinfo.maxexp;
        // The gate reads the main player's level from GetMainDate, not wjinfo.level. Below level
        // 100 the bar shows the exp fraction; at 100 or above it is forced to 0. The float cast
        // avoids integer division. Example: 250/1000 gives 0.25 rather than 0.
        if (_System.gamedate.GetMainDate().level < 100)
        {
            exp.transform.parent.GetComponent<UISlider>().sliderValue = wjinfo.exp / (float)wjinfo.maxexp;
        }
        else
        {
            exp.transform.parent.GetComponent<UISlider>().sliderValue = 0;
        }
        SkillInfo info = _System.dateBase.skillInfo[wjinfo.skill_id];
        skill_name.text = info.skillName;
        skill.text = info.des;
        skill_icon.spriteName = info.texture;
        skill_icon.enabled = true;
        string s = _System.pubElemt.GetQuali_Color(wjinfo.quality);
        // The quality colour tag goes in front of the name, and the grade goes in parentheses.
        // Example: pinjie 3 gives "<tag>Name(3品)".
        name.text = s + wjinfo.name + "(" + wjinfo.pinjie + "品)";
        level.text = "Lv"+wjinfo.level.ToString();
        // Quality is 1-based while the sprite names start at 0. Example: quality 3 selects
        // "quality_2".
        quality.spriteName = set_quality_icon(wjinfo.quality - 1);
        quality.enabled = true;
    }
    /// <summary>
    /// Each primary label gets the total first, then the bonus suffix if there is one. Example:
    /// hitpoint 1200 with add_hitpoint 150 gives "1200[00aeef]+150". Secondary labels show only the
    /// bonus. Example: add_critrate 0.25 gives "[00aeef]+25%". A zero bonus leaves that label
    /// empty.
    /// </summary>
    private void set_infovalue(wj_info wjinfo)
    {
        //一级属性                 
        hitpoint.text = wjinfo.hitpoint.ToString();
        attack.text = wjinfo.attack.ToString();
        defense.text = wjinfo.defense.ToString();
        power.text = wjinfo.power.ToString();
        command.text = wjinfo.command.ToString();
        intelligence.text = wjinfo.intelligence.ToString();
        hitpoint.text += plus_value(wjinfo.add_hitpoint);
        attack.text += plus_value(wjinfo.add_attack);
        defense.text += plus_value(wjinfo.add_defense);
        power.text += plus_value(wjinfo.add_power);
        command.text += plus_value(wjinfo.add_command);
        intelligence.text += plus_value(wjinfo.add_intelligence);
        //二级属性
        critrate.text = plus_value(wjinfo.add_critrate * 100, "%");
        miss.text = plus_value(wjinfo.add_miss * 100, "%");
        speed.text = plus_value(wjinfo.speed);
        mana.text = plus_value(wjinfo.add_mana, string.Empty);
        fight_speed.text = plus_value(wjinfo.add_fight_speed * 100, "%");
        hitrare.text = plus_value(wjinfo.add_hitrate * 100, "%");
    }
    /// <summary>
    /// Returns an empty string for zero or negative values, so only increases are ever displayed,
    /// each in the "[00aeef]" colour.
    /// </summary>
    private string plus_value(int value)
    {
        string res = string.Empty;
        if (value > 0)
        {
            res = "[00aeef]+" + value;
        }
        return res;
    }
    /// <summary>
    /// Float version: the unit text ic goes after the number, and the same rule applies that zero
    /// or negative values produce an empty string.
    /// </summary>
    private string plus_value(float value,string ic)
    {
        string res = string.Empty;
        if (value > 0)
        {
            res = "[00aeef]+" + value + ic;
        }
        return res;
    }
    //设置二级属性
    private void set_second_value(int a, int b, int c, int d)
    {
    }

    //设置品质图片
    private string set_quality_icon(int quality)
    {
        string name = "quality_";
        name += quality.ToString();
        return name;
    }
    //属性刷新
    public void resetInfo(wj_info wjinfo)
    {
        set_infovalue(wjinfo);
    }
    //属性更新
    private void set_heroeqlist(wj_info wjinfo)
    {
        // Copies the displayed totals into the equipment record for heroid. The hitpoint total
        // goes into that record's life field.
        heroequip he = UISystemManager.uiManager.gdUI.getchoosec_heroequip(heroid);
        he.life = wjinfo.hitpoint;
        he.attack = wjinfo.attack;
        he.defense = wjinfo.defense;
        he.power = wjinfo.power;
        he.command = wjinfo.command;
        he.intelligence = wjinfo.intelligence;
    }
    //属性清空
    public void clear_tx()
    {

        hitpoint.text = string.Empty;
        attack.text = string.Empty;
        defense.text = string.Empty;
        power.text = string.Empty;
        command.text = string.Empty;
        intelligence.text = string.Empty;
        skill_name.text = string.Empty;
        skill.text = string.Empty;
        weaponType.text = string.Empty;
    }
    //武将装备设置；
    public void setequipment(heroequip eq,int id)
    {
        // An equipment type of 2 lights the power indicator; any other value lights the
        // intelligence indicator. Exactly one of the two is lit after this call.
        weaponType.text = change_weapon(eq.weaponType);
        if(eq.type == 2)
        {
            _type = 2;
            _power_light.enabled = true;
            _intelligence_light.enabled = false;
        }
        else
        {
            _type = 1;
            _intelligence_light.enabled = true;
            _power_light.enabled = false;
        }

        // Slots are read at indices 1 to 4: weapon, armour (fangju) and two jewellery slots; index
        // 0 is not read. A filled slot shows the icon from toolinfo, enables its collider so it
        // can be clicked, and gives its SBFClick the id. An empty slot hides the icon and disables
        // the collider.
        if(eq.equipments[1] != null)
        {
            weapon.enabled = true;
            weapon.transform.collider.enabled = true;
            Tools t = _System.dateBase.toolinfo[eq.equipments[1].toolIndexName];
            weapon.spriteName = t.tu_name;
            SBFClick sbf = weapon.transform.GetComponent<SBFClick>();
            sbf.SetId(id);


        }
        else
        {
            weapon.enabled = false;
            weapon.transform.collider.enabled = false;
        }

        if (eq.equipments[2] != null)
        {
            fangju.enabled = true;
            fangju.transform.collider.enabled = true;
            Tools t = _System.dateBase.toolinfo[eq.equipments[2].toolIndexName];
            fangju.spriteName = t.tu_name;
            SBFClick sbf = fangju.transform.GetComponent<SBFClick>();
            sbf.SetId(id);
        }
        else
        {
            fangju.enabled = false;
            fangju.transform.collider.enabled = false;
        }

        if (eq.equipments[3] != null)
        {
            jewelry1.enabled = true;
            jewelry1.transform.collider.enabled = true;
            Tools t = _System.dateBase.toolinfo[eq.equipments[3].toolIndexName];
            jewelry1.spriteName = t.tu_name;
            SBFClick sbf = jewelry1.transform.GetComponent<SBFClick>();
            sbf.SetId(id);
        }
        else
        {
            jewelry1.enabled = false;
            jewelry1.transform.collider.enabled = false;
        }

        if (eq.equipments[4] != null)
        {
            jewelry2.enabled = true;
            jewelry2.transform.collider.enabled = true;
            Tools t = _System.dateBase.toolinfo[eq.equipments[4].toolIndexName];
            jewelry2.spriteName = t.tu_name;
            SBFClick sbf = jewelry2.transform.GetComponent<SBFClick>();
            sbf.SetId(id);
        }
        else
        {
            jewelry2.enabled = false;
            jewelry2.transform.collider.enabled = false;
        }
    }
    //背包初始化
    public void SetBBCount(Dictionary<int, CitemInfo> _list)
    {

        // As with the head list, a missing "BB_list" child means nothing is filled.
        Transform t = transform.FindChild("BB_list");
        if (t == null)
        {
            return;
        }
        t.GetComponent<WJ_Bag_List_Manager>().Set_bg_list(_list);
    }
    //选中装备框颜色
    public void eq_choose(int type)
    {
        // Every slot is expected to have a sibling named "Choose" holding a UISprite and a
        // TweenScale.
        UISprite weapon_choose = weapon.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite fangju_choose = fangju.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jewelry1_choose = jewelry1.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jewelry2_choose = jewelry2.transform.parent.FindChild("Choose").GetComponent<UISprite>();

        weapon_choose.transform.GetComponent<TweenScale>().enabled = false;
        fangju_choose.transform.GetComponent<TweenScale>().enabled = false;
        jewelry1_choose.transform.GetComponent<TweenScale>().enabled = false;
        jewelry2_choose.transform.GetComponent<TweenScale>().enabled = false;

        weapon_choose.enabled = false;
        fangju_choose.enabled = false;
        jewelry1_choose.enabled = false;
        jewelry2_choose.enabled = false;
        
        // All four highlight frames and their tweens are switched off first, then only the one for
        // type 1 to 4 is switched back on. Any other type leaves all of them off, which is the
        // same result as clear_equip_tx.
        switch (type)
        {
            case 1:
                weapon_choose.enabled = true;
                weapon_choose.transform.GetComponent<TweenScale>().enabled = true;
                break;
            case 2:
                fangju_choose.enabled = true;
                fangju_choose.transform.GetComponent<TweenScale>().enabled = true;
                break;
            case 3:
                jewelry1_choose.enabled = true;
                jewelry1_choose.transform.GetComponent<TweenScale>().enabled = true;
                break;
            case 4:
                jewelry2_choose.enabled = true;
                jewelry2_choose.transform.GetComponent<TweenScale>().enabled = true;
                break;
        }



    }
    //清空装备
    public void clear_equip_tx()
    {
        UISprite weapon_choose = weapon.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite fangju_choose = fangju.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jewelry1_choose = jewelry1.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jewelry2_choose = jewelry2.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        weapon_choose.transform.GetComponent<TweenScale>().enabled = false;
        fangju_choose.transform.GetComponent<TweenScale>().enabled = false;
        jewelry1_choose.transform.GetComponent<TweenScale>().enabled = false;
        jewelry2_choose.transform.GetComponent<TweenScale>().enabled = false;
        weapon_choose.enabled = false;
        fangju_choose.enabled = false;
        jewelry1_choose.enabled = false;
        jewelry2_choose.enabled = false;

    }
    //清空背包列表选中框
    public void clear_b_choose()
    {
        // Logs and returns if either "BB_list" or its "Bag_Choose" child is missing, instead of
        // throwing.
        Transform t = transform.FindChild("BB_list");
        if (t == null)
        {
            Debug.Log("WJManager/clear_b_choose()/t is null");
            return;
        }
        Transform c = t.FindChild("Bag_Choose");
        if (c == null)
        {
            
            Debug.Log("WJManager/clear_b_choose()/c is null");
            return;
        }
        c.GetComponent<UISprite>().enabled = false;
    }

    public void destory_list()
    {
        Transform t = transform.FindChild("BB_list");
        // Reset_List hides the icons in the first eight bag slots and destroys every slot after
        // them.
        t.GetComponent<WJ_Bag_List_Manager>().Reset_List();
    }
    //武器装备函数
    private string change_weapon(int i)
    {
        // Maps a weapon code from 1 to 7 to its display name. Any other code returns the
        // four-letter text "null", not a null reference.
        switch (i)
        {
            case 1:
                return "剑";
            case 2:
                return "刀";
            case 3:
                return "大刀";
            case 4:
                return "长枪";
            case 5:
                return "扇";
            case 6:
                return "拳套";
            case 7:
                return "弓";
            default:
                return "null";
        }
    }
}
