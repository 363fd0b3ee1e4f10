/*
 * Drives a soul-refining panel for one selected hero. SetValue shows the hero's name and grade,
 * level, experience, the three attributes with their bars and the cost from GetPay. It then shows
 * either the pending change values with the keep and replace buttons, or blank changes with the
 * refine button. set_free_cost switches between a gold cost and a free-uses count. Gold_case sends
 * hero.lianHun with the hero id and refine type stored by SetValue and SetLiHunType. Hero-list
 * setup and the default first-row click work through DJTManeger and WJ_head_List.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;


public class LianHun : MonoBehaviour
{
    [SerializeField]string general_list; //英雄列表
    public UILabel name;//名称
    public UILabel level;//等级
    public UILabel brain_curValue; //智力当前值
    public UILabel brain_maxValue;//智力最大值
    public UILabel brain_changValue;//每培养一点。。。
    public UILabel lead_curValue;//统帅当前值
    public UILabel lead_maxValue;//统帅最大值
    public UILabel lead_changValue;//每培养一点。。。
    public UILabel strengh_curValue;//武力当前值
    public UILabel strengh_maxValue;//武力最大值
    public UILabel strengh_changValue;//每培养一点。。。
	
	public UISprite strength_light;
	public UISprite intelligence_light;
	
	public Transform baochi;
	public Transform tihuan;
	public Transform lianhun;//连魂数值改变
	
	
	//属性条
	public UISlider ins;
	public UISlider com;
	public UISlider power;
	
	
	public UILabel show_jianghun;
	public Transform gold_pay;
	public UILabel free_cost;
	
	/// <summary>
	/// Holds the count from the last set_free_cost call.
	/// </summary>
	public int free_time = 0;//免费次数
    public int chooseId = -1;//英雄ID
    TypeYuanWu LiHuntype = TypeYuanWu.WuHun; //连魂类型
    /// <summary>
    /// Ids of heroes that have shown pending change values. Each id is added at most once.
    /// </summary>
    ArrayList LiHunID = new ArrayList();//被培养过的英雄
    ArrayList list = new ArrayList();//头部 英雄列表
    void Start()
    {

    }
	
	public void set_free_cost(int times)
	{
		free_time = times;
		// A positive count hides the gold cost and shows the free-uses label. Zero or less shows
		// the gold cost and clears the label.
		if(times > 0)
		{
			UISystemManager.uiManager.set_enable(gold_pay,false,false);
			free_cost.text = "[00CC00]今天免费" + times + "次";
			free_cost.enabled = true;
		}else{
			UISystemManager.uiManager.set_enable(gold_pay,true,false);
			free_cost.text = string.Empty;
			free_cost.enabled = false;
		}
	}
	
    //设置图标列表 BJ
    void SetList(Dictionary<int, CHero> _list)
    {
        list.Clear();
        foreach (CHero hero in _list.Values)
        {
            list.Add(hero);
        }

    }

    public void SetHaveHeroList(Dictionary<int, CHero> _list, bool isRe)//isRe 请求刷新
    {
        if (_list.Count <= 0)
            return;
        SetList(_list);
        if (isRe)
            SetHeroCount(_list);
		
        CHero hero = (CHero)list[0];
        if (!_list.ContainsKey(hero.id))
            return;
        //默认选中第一个
        transform.FindChild("general_list").FindChild("Panel").GetChild(0).GetComponent<DJTClick>().OnClick();

    }
    void SetHeroCount(Dictionary<int, CHero> _list)
    {
        // Finds the list by the serialized general_list name. The default-selection step in
        // SetHaveHeroList uses a literal name.
        Transform lists = transform.FindChild(general_list);
        if (lists == null)
            return;
        lists.GetComponent<WJ_head_List>().Set_head_List(_list);

    }
    //设置数据
    public void SetValue(CHero _hero)
    {
        // Hero type 2 lights the strength marker, and any other type lights the intelligence
        // marker.
        if(_hero._type == 2)
		{
			strength_light.enabled = true;
			intelligence_light.enabled = false;
		}else{
			strength_light.enabled = false;
			intelligence_light.enabled = true;
		}
		string _col = _System.pubElemt.GetQuali_Color(_hero.quality);
		
        // Id 0 is the player's own character, shown under the player's role name.
        if(_hero.id != 0)
		{
			name.text = _col + _hero.name + "(" + _hero.fosterPinJie + "品)";
		}else{
			name.text = _col + _System.gamedate.GetMainDate().userRoleName + "(" + _hero.fosterPinJie + "品)";
		}
        level.text = _hero.level.ToString();
		Transform ParentName = level.transform.parent;
		
        //武器类型
        ParentName.FindChild("weapon_type").GetComponent<UILabel>().text = UISystemManager.uiManager.djtUI.change_weapon(_hero.weaponType);
        //经验
        UILabel exp = ParentName.FindChild("exp").FindChild("exp").GetComponent<UILabel>();
        exp.text = "EXP" + _hero.exp + "/" + _hero.maxexp;
        if (_System.gamedate.GetMainDate().level < 100)
            exp.transform.parent.GetComponent<UISlider>().sliderValue = (float)_hero.exp / _hero.maxexp;
        else
            exp.transform.parent.GetComponent<UISlider>().sliderValue = 0;
        //品阶
        ParentName.FindChild("quality").GetComponent<UISprite>().spriteName = UISystemManager.uiManager.djtUI.set_quality_icon(_hero.quality);



        //属性
        brain_curValue.text = _hero.intelligence.ToString();
        brain_maxValue.text = _hero.maxIntelligence.ToString();
        lead_curValue.text = _hero.command.ToString();
        lead_maxValue.text = _hero.maxCommand.ToString();
        strengh_curValue.text = _hero.power.ToString();
        strengh_maxValue.text = _hero.maxPower.ToString();

        // The cost comes from the hero's level; for example, level 20 gives 20*20*0.15+5 = 65.
        show_jianghun.text = GetPay(_hero.level).ToString();

        chooseId = _hero.id;
        // A changPower of -100 marks a hero with no pending refine result. Anything else shows the
        // stored changes and switches to keep or replace.
        if (_hero.changPower != -100)//已培养过的才外加值
            SetChangValue(_hero.changPower, _hero.changCommand, _hero.changIntelligence, _hero.id);
        else
            SetChangValue();
		//免费次数
		set_free_cost(UISystemManager.uiManager.djtUI.free_cost);
		
		SetShowBar(_hero);
    }
	
	//属性条
	void SetShowBar(CHero _hero)
	{
		// Each bar is the current value divided by its maximum, on a 0 to 1 scale.
		ins.sliderValue = (float)_hero.intelligence / (float)_hero.maxIntelligence;
		com.sliderValue = (float)_hero.command / (float)_hero.maxCommand;
		power.sliderValue = (float)_hero.power / (float)_hero.maxPower;
	}

    /// <summary>
    /// True shows the refine button and hides keep and replace; false does the reverse. Colliders
    /// switch together with the sprites, so hidden buttons cannot be clicked.
    /// </summary>
    public void ShowType(bool isLianhun)
    {
        lianhun.GetComponent<BoxCollider>().enabled = isLianhun;
        lianhun.FindChild("Background").GetComponent<UISlicedSprite>().enabled = isLianhun;
        lianhun.FindChild("Label").GetComponent<UILabel>().enabled = isLianhun;
		
        baochi.GetComponent<BoxCollider>().enabled = !isLianhun;
        baochi.FindChild("Background").GetComponent<UISlicedSprite>().enabled = !isLianhun;
        baochi.FindChild("Label").GetComponent<UILabel>().enabled = !isLianhun;
		
        tihuan.GetComponent<BoxCollider>().enabled = !isLianhun;
        tihuan.FindChild("Background").GetComponent<UISlicedSprite>().enabled = !isLianhun;
        tihuan.FindChild("Label").GetComponent<UILabel>().enabled = !isLianhun;
        
    }
    void SetChangValue()
    {
        brain_changValue.text = string.Empty;
        lead_changValue.text = string.Empty;
        strengh_changValue.text = string.Empty;
        ShowType(true);//默认切换 热炼
    }
    public void SetChangValue(int _power, int _command, int _intel,int _id)//增值
    {
        string tx_col = string.Empty;
		string[] col = _System.pubElemt.GetCol();
        
        // 智力加成
        if (_intel >= 0)
            tx_col = "+[00CC00]";
        else
            tx_col = "[ff2222]";
        brain_changValue.text = tx_col + _intel.ToString();
        // 统帅加成
        if (_command >= 0)
            tx_col = "+[00CC00]";
        else
            tx_col = "[ff2222]";
        lead_changValue.text = tx_col + _command.ToString();
        // 武力加成
        if (_power >= 0)
            tx_col = "+[00CC00]";
        else
            tx_col = "[ff2222]";
        strengh_changValue.text = tx_col + _power.ToString();

        if (!LiHunID.Contains(_id))
            LiHunID.Add(_id);
        ShowType(false);//默认切换 培养
    }

    /// <summary>
    /// 获取当前英雄ID
    /// </summary>
    /// <returns></returns>
    public int GetChooseId()
    {
        return chooseId;
    }

    public TypeYuanWu GetLiHunType()
    {
        return LiHuntype;
    }

    public void SetLiHunType(TypeYuanWu _type)
    {
        LiHuntype = _type;
    }

    /// <summary>
    /// 刷新武将数据 bool刷新列表
    /// </summary>
    public void UpdateRoleDate(bool isRe)//刷新
    {
        DJTManeger manager = transform.parent.GetComponent<DJTManeger>();
        SetHaveHeroList(manager.GetHaveHeroList(), isRe);
    }

    int GetPay(int _level)
    {//5 + level * level * 0.15
        // The cast truncates toward zero; for example, level 11 gives 121*0.15+5 = 23.15, shown as
        // 23.
        return (int)(_level * _level * 0.15 + 5);

    }
	//连魂请求
	public void Gold_case()
	{
		// Uses the hero chosen in the last SetValue and the type from SetLiHunType.
		SFSObject data = new SFSObject();
		data.PutInt("heroId", GetChooseId());
		data.PutInt("type", (int)GetLiHunType());
		_System.netWorld.Sendqestion("hero.lianHun", data, false);
	}
}
