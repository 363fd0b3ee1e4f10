/*
 * Fills a training panel from hero data and server replies. SetValue shows a hero's name, level,
 * weapon type, experience bar and quality icon. SetInfo shows the formation's grade, star count,
 * experience, cost and crit text, then hands the effect values to Set_attribute. Return_Info
 * handles a training reply by showing the gained experience and any crit window, then feeds its
 * nested newData back into SetInfo. SetHaveHeroList and UpdateRoleDate rebuild the hero list from
 * the parent DJTManeger and select the first entry by simulating its click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class PeiYang : MonoBehaviour
{
    [SerializeField]UILabel name;
    [SerializeField]UILabel level;//等级

	
	[SerializeField]UILabel now_level;//阵法品阶
	[SerializeField]UILabel now_star;//阵法星级
	[SerializeField]UILabel now_exp;//阵法当前经验
	[SerializeField]UILabel max_exp;//阵法最大经验
	
	[SerializeField]Transform attribute;//属性 自身
	
	[SerializeField]UILabel atk;//--攻
	[SerializeField]UILabel def;//--防
	[SerializeField]UILabel life;//--血
	[SerializeField]UILabel speed;//--先
	
	//固定属性
	[SerializeField]UILabel next_atk;//--攻
	[SerializeField]UILabel next_def;//--防
	[SerializeField]UILabel next_life;//--血
	[SerializeField]UILabel next_speed;//--先
	
	[SerializeField]UILabel cost_exp;//花费银两		获得经验
	[SerializeField]UILabel crit_tx;//暴击
	
	[SerializeField]UISlider exp_bar;//阵法当前经验百分比
	[SerializeField]Transform star;//阵法星级 ３X３
	
	[SerializeField]Transform next_att;//--表示到达满星或到达满品阶的时候
	[SerializeField]UILabel next_tx;//--表示到达满星或到达满品阶的时候
    
    public int peiyang_id;//DB
    ArrayList list = new ArrayList();
	/// <summary>
	/// Last star count drawn. It starts at -1 so the first SetInfo always redraws, because a real
	/// count cannot equal it.
	/// </summary>
	int _star = -1;
    void Start()
    {

    }



    //设置数据
    public void SetValue(CHero _hero)
    {
        string _col = _System.pubElemt.GetQuali_Color(_hero.quality);
        name.text = _col + _hero.name;
        level.text = _hero.level.ToString();
        Transform ParentName = level.transform.parent;

        //武器类型
        ParentName.FindChild("weapon_type").GetComponent<UILabel>().text = UISystemManager.uiManager.djtUI.change_weapon(_hero.weaponType);
        //经验
        UILabel exp = ParentName.FindChild("exp").FindChild("exp").GetComponent<UILabel>();
        exp.text = "EXP" + _hero.exp + "/" + _hero.maxexp;
        // The check uses the main player's level, not the hero's. At 100 or more the bar is shown
        // empty instead of as exp/maxexp.
        if (_System.gamedate.GetMainDate().level < 100)
            exp.transform.parent.GetComponent<UISlider>().sliderValue = (float)_hero.exp / _hero.maxexp;
        else
            exp.transform.parent.GetComponent<UISlider>().sliderValue = 0;
        //品阶
        ParentName.FindChild("quality").GetComponent<UISprite>().spriteName = UISystemManager.uiManager.djtUI.set_quality_icon(_hero.quality);
    }
	
	public void SetInfo(ISFSObject result)
	{
		UISystemManager.uiManager.djtUI.resetmoney();
		
		now_level.text = "[ff3380]" + result.GetInt("currentPinjie").ToString() + "品";
		int c_star = result.GetInt ("currentStar");
		//星级
		if(c_star != _star)
		{
			clear_star();
			for(int i = 0; i < c_star; i++)
			{
				star.GetChild(i).FindChild("front").GetComponent<UISprite>().enabled = true;
			}
			_star = c_star;
		}
		now_star.text = "[c4730a]" + _star.ToString() + "星";
		//阵法当前经验
		int cur = result.GetInt("currentExperience");
		now_exp.text = cur.ToString();
		//最大经验
		int max = result.GetInt ("maxExperience");
		max_exp.text = max.ToString();
		//经验Bar
		exp_bar.sliderValue = ((float)cur / (float)max);
		//花费银两
		int cost = result.GetInt("cost");
		//获得经验
		int add_exp = result.GetInt("addExperience");
		cost_exp.text = "花费" + cost + "银两获得" + add_exp + "培养经验";
		//爆击　愉悦
		int bj = result.GetInt ("critType1");
		int yy = result.GetInt ("critType2");
		crit_tx.text = "[6c6c6c]每次培养有概率出现经验暴击（经验翻" + bj + "倍）和天佑（经验翻" + yy + "倍）";
		Set_attribute(result);
		
	}
	
	void clear_star()
	{
		// Expects the star transform to hold at least nine children, one for each cell of the 3x3
		// grid.
		for(int i = 0; i < 9; i++)
		{
			star.GetChild(i).FindChild("front").GetComponent<UISprite>().enabled = false;
		}
	}
	
	//属性　自身＋提升
	void Set_attribute(ISFSObject result)
	{
		ISFSObject currentEffectValue = result.GetSFSObject ("currentEffectValue");
		ISFSObject nextEffectValue = result.GetSFSObject ("nextEffectValue");
		//先攻
		speed.text = "+" + result.GetInt ("currentFirstAttack").ToString();
		//生命
		life.text = "+" + ((int)getnum_percent(currentEffectValue.GetSFSObject ("hitPoint"))).ToString();
		//攻击
		atk.text = "+" + ((int)getnum_percent(currentEffectValue.GetSFSObject ("attack"))).ToString();
		//防御
		def.text = "+" + ((int)getnum_percent(currentEffectValue.GetSFSObject ("defense"))).ToString();
		
		
		string tx = result.GetUtfString("maxHint");
		
		// A missing maxHint means a next level exists, so the next-level block is filled.
		// Otherwise the block is hidden and the hint text is shown in its place.
		if(tx==null)
		{
			UISystemManager.uiManager.set_enable(next_att,true,false);
			next_tx.enabled = false;
			//生命
			next_life.text = "+" + ((int)getnum_percent(nextEffectValue.GetSFSObject ("hitPoint"))).ToString();
			//攻击
			next_atk.text = "+" + ((int)getnum_percent(nextEffectValue.GetSFSObject ("attack"))).ToString();
			//防御
			next_def.text = "+" + ((int)getnum_percent(nextEffectValue.GetSFSObject ("defense"))).ToString();
			//先攻
			next_speed.text = "+" + result.GetInt ("nextFirstAttack").ToString();
		}else{
			UISystemManager.uiManager.set_enable(next_att,false,false);
			next_tx.text = tx;
			next_tx.enabled = true;
		}
	}
	//得到数值或百分比
	double getnum_percent(ISFSObject o)
	{
		// A nonzero number wins over percent. For example, number 0 and percent 12.5 return 12.5,
		// which callers truncate to "+12". A null object or both values at zero give 0.
		if(o == null) return 0;
		if(o.GetDouble ("number") != 0)
		{
			return o.GetDouble ("number");
		}
		if(o.GetDouble ("percent") != 0)
		{
			return o.GetDouble ("percent");
		}
		return 0;
	}
	
	public void Return_Info(ISFSObject result)
	{
		int addexp = result.GetInt("addExperience");
		UISystemManager.uiManager.Load_Tx_Warming("获得培养经验" + addexp,1);
		int crit = result.GetInt("critType");
		
		// Only crit types 1 and 2 open a window, each its own prefab. Any other value opens
		// nothing.
		switch(crit)
		{
		case 1:
			UISystemManager.uiManager.GetLoadWondows("DJT/critType1");
			break;
		case 2:
			UISystemManager.uiManager.GetLoadWondows("DJT/critType2");
			break;
		}
		ISFSObject newData = result.GetSFSObject ("newData");
		SetInfo(newData);
	}
	
	
	
    //设置图标列表 BJ
    public void SetHaveHeroList(Dictionary<int, CHero> _list, bool isRe)//isRe 请求刷新
    {
        // An empty dictionary returns here, before list[0] would be read from an empty list.
        if (_list.Count <= 0)
            return;
        SetList(_list);
        if (isRe)
            SetHeroCount(_list);
        // The first hero follows the dictionary's value order, as copied by SetList.
        CHero hero = (CHero)list[0];
        if (!_list.ContainsKey(hero.id))
            return;
        //默认选中第一个
        transform.FindChild("general_list").FindChild("Panel").GetChild(0).GetComponent<DJTClick>().OnClick();

    }
    void SetHeroCount(Dictionary<int, CHero> _list)
    {
        Transform lists = transform.FindChild("general_list");
        if (lists == null)
            return;
        lists.GetComponent<WJ_head_List>().Set_head_List(_list);

    }
    /// <summary>
    /// BJ
    /// </summary>
    /// <param name="_list"></param>
    void SetList(Dictionary<int, CHero> _list)
    {
        // Rebuilds the list from scratch so heroes from a previous call do not linger.
        list.Clear();
        foreach (CHero hero in _list.Values)
        {
            list.Add(hero);
        }

    }
	
	/// <summary>
    /// 刷新武将数据 bool刷新列表
    /// </summary>
    public void UpdateRoleDate(bool isRe)//刷新
    {
        // Expects a DJTManeger on the parent object to supply the current hero dictionary.
        DJTManeger manager = transform.parent.GetComponent<DJTManeger>();
        SetHaveHeroList(manager.GetHaveHeroList(), isRe);
    }
}
