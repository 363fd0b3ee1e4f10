/*
 * Fills a hero detail card's labels from a CHero. SetGenInfo writes quality, name, level and
 * skill, and lights either the strength or the brain marker by hero type. set_addvalue writes base
 * stats, each with a bonus suffix that uses NGUI colour markup and appears only for positive
 * values. Rate stats are scaled by 100 and shown as percentages.
 */
using UnityEngine;

public class GenInfo : MonoBehaviour {
	[SerializeField]
	private UILabel atk;
	[SerializeField]
	private UILabel brain;
	[SerializeField]
	private UILabel def;
	[SerializeField]
	private UILabel lead;
	[SerializeField]
	private UILabel critrate;
	[SerializeField]
	private UILabel miss;
	[SerializeField]
	private UILabel mana;
	[SerializeField]
	private UILabel hitrate;
	[SerializeField]
	private UILabel level;
	[SerializeField]
	private UILabel life;
	[SerializeField]
	private UILabel skillDes;
	[SerializeField]
	private UILabel name;
	[SerializeField]
	private UILabel strenght;
	[SerializeField]
	private UILabel fight_speed;
	[SerializeField]
	private UISprite skillTex;

	[SerializeField]
	private UILabel speed;
	
	public UILabel skill_name;
	private UILabel _strength;
	private UILabel _brain;
	private UILabel quality;
	void Awake () {
		Transform ui=transform.parent.FindChild("ui");
		// The quality label is cached here, so a child named quality must exist.
		quality=transform.FindChild("quality").GetComponent<UILabel>();
		
	}
	public void SetGenInfo(CHero _hero)
	{
		string quali_color=_System.pubElemt.GetQuali_Color(_hero.quality);
		// Quality is 1-based: quality 1 reads index 0 of the names array.
		quality.text=quali_color+_System.pubElemt.GetQualyName()[_hero.quality-1];
		set_addvalue(_hero);
		name.text=string.Format("{0}{1}({2}品)",quali_color,_hero.name,_hero.fosterPinJie);
		level.text="Lv"+_hero.level.ToString();
	    
		
		SkillInfo skillInfo=_System.dateBase.skillInfo[_hero.skill];
		skillTex.spriteName=skillInfo.texture;
		skillDes.text=skillInfo.des;
		skill_name.text="[00aeef]"+skillInfo.skillName;
		
		Transform ui=transform.parent.FindChild("ui");
		UISprite strength=transform.FindChild("light_strength").GetComponent<UISprite>();
		UISprite brain=transform.FindChild("light_brain").GetComponent<UISprite>();
		// Type 2 lights the strength marker; any other type lights the brain marker.
		if(_hero._type==2)
		{
			strength.enabled=true;
			brain.enabled=false;
		}
		else
		{
			strength.enabled=false;
			brain.enabled=true;
		}
	}
	private void set_addvalue(CHero _hero)
	{
		atk.text=_hero.attack.ToString()+plus_value(_hero.add_attack);
		def.text=_hero.defense.ToString() + plus_value(_hero.add_defense);
		brain.text=_hero.intelligence.ToString() + plus_value(_hero.add_intelligence);
		lead.text = _hero.command.ToString () + plus_value (_hero.add_command);
		life.text=_hero.hitPoint.ToString () + plus_value (_hero.add_hitPoint);
		strenght.text=_hero.power.ToString () + plus_value (_hero.add_power);
		// Rate labels show only the bonus; for example, add_critrate 0.05 becomes about +5%, and
		// zero shows nothing.
		critrate.text=plus_value(_hero.add_critrate*100,"%");
		miss.text=plus_value(_hero.add_miss*100,"%");
		mana.text=plus_value(_hero.add_mana,string.Empty);
		hitrate.text=plus_value(_hero.add_hitrare*100,"%");
		fight_speed.text=plus_value(_hero.add_fight_speed*100,"%");
		speed.text=plus_value(_hero.speed);


	}
	/// <summary>
	/// Attack 120 with a bonus of 15 shows 120[00aeef]+15; a bonus of zero or below adds nothing.
	/// </summary>
	private string plus_value(int value)
	{
		string temp=string.Empty;
		if(value>0)
		{
			temp="[00aeef]+"+value;
		}
		return temp;
	}
	private string plus_value(float value,string ic)
	{
		string temp=string.Empty;
		if(value>0)
		{
			temp="[00aeef]+"+value+ic;
		}
		return temp;
	}
	
}
