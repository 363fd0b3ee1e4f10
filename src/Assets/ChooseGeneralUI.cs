/*
 * Drives a hero detail panel. It reads the hero dictionary from the DJTManeger on its parent and
 * hands it to the ChooseGeneral_list on the child named by general_list, which fills the slots and
 * records each hero id's slot in mapIdTran. It then selects one hero and shows that hero's
 * portrait, quality, skill, weapon and buy requirements. The selection is the hero in
 * DJTManeger.g_defaultChooseHeroId while that id still resolves, otherwise the first dictionary
 * value. Selecting also highlights the hero's slot, and an empty dictionary blanks the detail
 * widgets instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChooseGeneralUI : MonoBehaviour
{
    public UILabel introduce;
    public UITexture general_show;

    public UILabel SkillIn;

    public UILabel buy_des;//购买提示
    public Transform buy_general; //购买按钮
    public UILabel buy_levelValue; //等级需求
    public UILabel buy_paypoint;  //将魂需求
    public UILabel buy_shenwang;  //声望需求

    public UILabel skill;

    public UISprite skill_icon;
    public UILabel weaponType;

    public UISprite quality;
    public UISprite quality_bg;


    /// <summary>
    /// Name of the child transform that carries the ChooseGeneral_list and RoleListChoose
    /// components; GetGenList looks it up by this name.
    /// </summary>
    [SerializeField]
    private string general_list;//左侧武将列表

    private string load_tx = string.Empty;//加载武将图片

    private int chooseID;
    /// <summary>
    /// Heroes copied from the last dictionary in its enumeration order; element 0 is the fallback
    /// selection and the hero DeleteRole moves the role list to.
    /// </summary>
    private ArrayList list = new ArrayList();

    /// <summary>
    /// Hero id to list slot transform, written by ChooseGeneral_list.Set_List and read by
    /// ClickItem; entries are overwritten there, never removed here.
    /// </summary>
    private Dictionary<int, Transform> mapIdTran = new Dictionary<int, Transform>();

    void Awake()
    {
        Transform Panel_tran = transform.FindChild("Panel");
        // Replaces any inspector-assigned weaponType with the label found at
        // Panel/general_info/weaponType.
        weaponType = Panel_tran.FindChild("general_info").FindChild("weaponType").GetComponent<UILabel>();
    }

    void Start()
    {
        SetDate(true);
    }
    public Transform GetGenList()
    {
        return transform.FindChild(general_list);
    }

    private void SetList(Dictionary<int, CHero> _list)//转换Dictionary<int,CHero>至 ArrayList
    {
        list.Clear();
        foreach (CHero c in _list.Values)
        {
            list.Add(c);
        }
    }

    public void SetHeroList(Dictionary<int, CHero> _list, bool isRe)
    {
        // No heroes left: the panel is cleared and selection is skipped, since list[0] below would
        // have nothing to read.
        if (_list.Count <= 0) //当前出战武将已经无上阵武将
        {
            reset();
            return;
        }

        SetList(_list);

        // Slots and mapIdTran are rebuilt only when isRe is true; otherwise ClickItem relies on
        // the mapping from an earlier rebuild.
        if (isRe)
        {
            SetHeroCount(_list, this.mapIdTran);
        }

        CHero curChooseHero = null;
        // The lookup inside the condition runs only when the stored id is not -1; a stale id that
        // no longer resolves is reset to -1, so later calls go straight to the first hero.
        if (DJTManeger.g_defaultChooseHeroId == -1 || (curChooseHero = UISystemManager.uiManager.djtUI.GetChooseCHero(DJTManeger.g_defaultChooseHeroId)) == null)
        {
            curChooseHero = list[0] as CHero;
            DJTManeger.g_defaultChooseHeroId = -1;
        }

        if (curChooseHero != null)
        {
            ClickItem(curChooseHero);
        }
    }
    
    private void ClickItem(CHero _hero)
    {
        // The hero id must already be a key in mapIdTran; the Dictionary indexer throws
        // KeyNotFoundException when it is missing.
        Transform tran = this.mapIdTran[_hero.id];
        if (tran != null)
        {
            // The slot's parent is the grid panel, and that panel's parent holds the
            // ChooseGeneral_list that tracks the highlighted slot.
            tran.parent.parent.GetComponent<ChooseGeneral_list>().Set_Head_Choose(tran);
        }

        SetValue(_hero);
    }

    private void SetHeroCount(Dictionary<int, CHero> _list, Dictionary<int, Transform> mapIdTran)
    {
        Transform _gen = GetGenList();
        if (_gen == null) return;
        _gen.GetComponent<ChooseGeneral_list>().Set_List(_list, mapIdTran);
    }

    public void SetConditions(bool _isEnough)
    {
        SetShow(_isEnough);
    }

    /// <summary>
    /// True shows the buy button (collider, background and label), the jianghun and reputation
    /// costs and their icons, and hides buy_des and the level requirement; false does the reverse,
    /// so the player sees either the price or the unmet level.
    /// </summary>
    private void SetShow(bool isCon)
    {
        buy_general.GetComponent<BoxCollider>().enabled = isCon;
        buy_general.GetChild(0).GetComponent<UISlicedSprite>().enabled = isCon;
        buy_general.GetChild(1).GetComponent<UILabel>().enabled = isCon ;

        buy_paypoint.enabled = isCon ;
        buy_shenwang.enabled = isCon ;

        buy_des.enabled = ! isCon;
        buy_levelValue.enabled = ! isCon;

        buy_des.transform.parent.FindChild("reputation").GetComponent<UISprite>().enabled = isCon;
        buy_des.transform.parent.FindChild("jianghun").GetComponent<UISprite>().enabled = isCon;
    }

    public int GetChooseID()
    {
        return chooseID;
    }

    public void SetValue(CHero _hero)
    {
        // This is the id GetChooseID returns afterwards.
        this.chooseID = _hero.id;

        introduce.text = _hero.des;

        string Color = _System.pubElemt.GetQualiCol(_hero.quality);

        quality.spriteName = UISystemManager.uiManager.djtUI.set_quality_icon(_hero.quality);
        quality.enabled = true;

        quality_bg.spriteName = UISystemManager.uiManager.djtUI.set_quality_bg(_hero.quality);
        quality_bg.enabled = true;

        string quality_dir = "quality" + _hero.quality.ToString();
        // The portrait path is General_show/quality<N>/<head>; for example quality 3 loads from
        // General_show/quality3/, and a missing asset falls back to General_show/quality1/no_show.
        if (Resources.Load("General_show/" + quality_dir + "/" + _hero.head) != null)
        {
            set_show(general_show, quality_dir, _hero.head);
        }
        else
        {
            set_show(general_show, "quality1", "no_show");
        }
        general_show.enabled = true;

        // skillInfo is indexed by the hero's skill key.
        SkillInfo sk_info = _System.dateBase.skillInfo[_hero.skill];
        skill_icon.spriteName = sk_info.texture;
        skill_icon.enabled = true;
        skill.enabled = true;
        skill.text = "[00aeef]" + sk_info.skillName;
        SkillIn.text = sk_info.des;
        weaponType.text = change_weapon(_hero.weaponType);

        buy_levelValue.text =_hero.requireLevel.ToString();
        buy_paypoint.text = _hero.requireJianghun.ToString();
        buy_shenwang.text = _hero.requireReputation.ToString();
        // A cost the player cannot yet meet gets the NGUI color tag [ff2222] prefixed to its
        // number.
        if (_System.gamedate.GetMainDate().jianghun < _hero.requireJianghun)
            buy_paypoint.text = "[ff2222]"+buy_paypoint.text;

        if (_System.gamedate.GetMainDate().reputation < _hero.requireReputation)
            buy_shenwang.text = "[ff2222]" + buy_shenwang.text;

        CMainData _main = _System.gamedate.GetMainDate();
        if (_main != null)
        {
            // Only the level requirement decides whether the buy button shows; jianghun and
            // reputation shortfalls only recolor their numbers. When main data is null, the buy
            // widgets keep their previous state.
            if (_main.level >= _hero.requireLevel)
            {
                SetConditions(true);
            }
            else
            {
                SetConditions(false);
            }
        }
    }

    private void set_show(UITexture uit, string quality, string name)
    {
        // The texture is assigned to the material the UITexture renders with.
        uit.material.mainTexture = Resources.Load("General_show/" + quality + "/" + name) as Texture2D;
    }

    public void reset()
    {
        introduce.text = string.Empty;
        general_show.enabled = false;
        quality.enabled = false;
        quality_bg.enabled = false;
        general_show.enabled = false;
        skill_icon.enabled = false;
        skill.enabled = false;
        skill.text = string.Empty;
        SkillIn.text = string.Empty;
        weaponType.text = string.Empty;
        buy_levelValue.text = string.Empty;
        buy_paypoint.text = string.Empty;
        buy_shenwang.text = string.Empty;
        // buy_des is looked up as the sibling of buy_shenwang named buy_des; the reputation and
        // jianghun icons and buy_paypoint's visibility are left as they were.
        buy_shenwang.transform.parent.FindChild("buy_des").GetComponent<UILabel>().enabled = false;

        buy_general.GetComponent<BoxCollider>().enabled = false;
        buy_general.GetChild(0).GetComponent<UISlicedSprite>().enabled = false;
        buy_general.GetChild(1).GetComponent<UILabel>().enabled = false;
    }

    /// <summary>
    /// Removes a role through RoleListChoose on the list object and rebuilds the panel from
    /// DJTManeger's refreshed dictionary; if any hero remains, it then moves the role list to the
    /// first one.
    /// </summary>
    public void DeleteRole()
    {
        Transform _gen = GetGenList();
        if (_gen == null)
        {
            Debug.LogError("--_gen is null---");
            return;
        }
        RoleListChoose rlc = _gen.GetComponent<RoleListChoose>();
        rlc.DeleteRole();

        Dictionary<int, CHero> _list = transform.parent.GetComponent<DJTManeger>().GetChooseHeroList();

        SetHeroList(_list,true);

        if (_list.Count <= 0) return;
        CHero c = list[0] as CHero;
        rlc.SetRolePos(c.id);
    }


    private void SetDate(bool isRe)
    {
        DJTManeger djtm = transform.parent.GetComponent<DJTManeger>();
        SetHeroList(djtm.GetChooseHeroList(),isRe);
    }


    /// <summary>
    /// Codes 1 to 7 map to weapon names; any other code returns the literal text "null".
    /// </summary>
    private string change_weapon(int i)
    {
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
