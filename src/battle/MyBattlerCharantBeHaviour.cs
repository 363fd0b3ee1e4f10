/*
 * Drives one fighter in the battle scene. Battler calls Attack on the acting fighter and BeHit on
 * each target. These update morale, blood and buffs, and spawn the skill banner, skill effects and
 * damage numbers. The behaviour sits on a "Role" object whose parent is named by slot 0-8 and
 * holds a "Blood" bar. ShowDamage and SetBloodBar depend on that layout, and a fighter at zero
 * blood hides its whole slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D;

//战斗角色模型("Role")上的行为：血量、士气、buff、伤害数字、技能特效、点击弹出信息
public class MyBattlerCharantBeHaviour : MonoBehaviour
{
	public GameCharactData charactDate;

	[HideInInspector]
	public Transform damageMessage;	//伤害数字模板(BattlerUI下)
	[HideInInspector]
	public MyActionInfo.CAppearancesRoleInfo hero;
	[HideInInspector]
	public int sex;
	[HideInInspector]
	public int typeHero;
	[HideInInspector]
	public int id;
	[HideInInspector]
	public long curBlood;
	[HideInInspector]
	public double curfight;		//士气
	[HideInInspector]
	public bool isplayer;
	[HideInInspector]
	public bool isBoss;

	private Buff buff;

	public void SetBuffTransform(Buff _buff)
	{
		buff = _buff;
	}

	//士气满(0)显示士气特效，否则关闭
	public void SetBlue(int _type)
	{
		if(buff == null)
		{
			return;
		}
		if(_type == 0)
		{
			buff.OpenArticleMorale();
		}
		else
		{
			buff.CloseArticleMorale();
		}
	}

	void SetFight(double _fight)
	{
		curfight = _fight;
		// Morale of 100 opens the morale effect, while 99.5 closes it.
		SetBlue(curfight >= 100 ? 0 : 1);
	}

	//出手：技能名和技能特效
	public void Attack(int _skill, double _fight, MyBattlerCharantBeHaviour[] _targets)
	{
		// Morale is applied even for skill 0 or an unknown skill, which show no name and no
		// effect.
		SetFight(_fight);
		if(_skill == 0 || !_System.dateBase.skillInfo.ContainsKey(_skill))
		{
			return;
		}
		SkillInfo s = _System.dateBase.skillInfo[_skill];
		_System.music_manager.Play_effect(music_name.skillplay, 0.3f);
		ShowSkillName(s.skillName);
		PlaySkillEffect(s.modName1, s.Obj1, s.chang1, _targets);
		PlaySkillEffect(s.modName2, s.Obj2, s.chang2, _targets);
	}

	void PlaySkillEffect(string _name, int _obj, int _change, MyBattlerCharantBeHaviour[] _targets)
	{
		if(_name == null || _name == string.Empty || !SkillEffectLoaded(_name))
		{
			return;
		}
		// A self-targeted effect plays on the attacker's own buff and leaves the targets
		// untouched.
		if(_obj == (int)skillType.itself)
		{
			if(buff != null)
			{
				buff.OpenOtherEffects(_name, skillType.itself, _change);
			}
			return;
		}
		for(int i = 0; i < _targets.Length; i++)
		{
			if(_targets[i] != null && _targets[i].buff != null)
			{
				_targets[i].buff.OpenOtherEffects(_name, skillType.other, _change);
			}
		}
	}

	//技能特效已载入(Buff 按名字在同一个表里找)
	bool SkillEffectLoaded(string _name)
	{
		List<SpriteAnimationClip> list = _System.battle.actionInfo.GetSingleBattleSkillEffectList();
		for(int i = 0; i < list.Count; i++)
		{
			// A null entry ends the search with false, even if a later entry has the name.
			if(list[i] == null)
			{
				return false;
			}
			if(list[i].name == _name)
			{
				return true;
			}
		}
		return false;
	}

	void ShowSkillName(string _skillName)
	{
		Transform show = UISystemManager.uiManager.GetLoadUI("Public", UISystemManager.uiManager.battlerUI.transform, "SkillShow");
		if(show == null)
		{
			return;
		}
		Battle_skill_show skill = show.GetComponent<Battle_skill_show>();
		skill._face = isplayer;
		skill.find_texture(id, isplayer, sex, typeHero);
		skill.set_skill_name(_skillName);
		// The banner is removed one second later.
		StartCoroutine(DeleteLater(show.gameObject));
	}

	IEnumerator DeleteLater(GameObject _o)
	{
		yield return new WaitForSeconds(1f);
		Destroy(_o);
	}

	//受击：hurt<0 减血，>0 加血；miss 闪避；buff>0 加buff，<0 去掉buff
	public void BeHit(long _hurt, bool _miss, double _fight, int _buff)
	{
		if(_miss)
		{
			ShowDamage("M");
		}
		else
		{
			// The signed hurt is added to blood. For example, blood 300 with hurt -500 gives -200,
			// which is clamped to 0, and the damage text shows "-500".
			curBlood += _hurt;
			if(curBlood < 0)
			{
				curBlood = 0;
			}
			ShowDamage(_hurt.ToString());
			SetBloodBar();
		}
		SetFight(_fight);
		Dictionary<int, SpriteAnimationClip> buffList = _System.battle.actionInfo.GetSingleBattleBuffList();
		// A positive buff is shown only when the battle's buff list has a non-null clip for it. A
		// negative value removes that id, so -4 removes buff 4, and 0 does nothing.
		if(buff != null && _buff > 0 && buffList.ContainsKey(_buff) && buffList[_buff] != null)
		{
			StartCoroutine(buff.AddBuffType(_buff));
		}
		else if(buff != null && _buff < 0)
		{
			buff.DeleteBuffType(-_buff);
		}
		if(curBlood <= 0)
		{
			// This deactivates the slot parent, which hides both the role and its blood bar.
			transform.parent.gameObject.SetActiveRecursively(false);
		}
	}

	void SetBloodBar()
	{
		Transform blood = transform.parent.FindChild("Blood");
		if(blood == null || hero.maxhies == 0)
		{
			return;
		}
		Vector3 scale = blood.localScale;
		// For example, 500 of 1000 blood gives 0.5, or 1.5 for a boss. A zero maximum is skipped
		// above, so no division by zero happens.
		scale.x = (float)curBlood / (float)hero.maxhies * (isBoss ? 3f : 1f);
		blood.localScale = scale;
	}

	void ShowDamage(string _text)
	{
		if(damageMessage == null)
		{
			return;
		}
		GameObject o = Instantiate(damageMessage.gameObject) as GameObject;
		o.transform.parent = damageMessage.parent;
		o.transform.localScale = Vector3.one;
		// The parent's name must parse as the integer slot. Enemy slot 3 yields "Damage12",
		// matching the 9-17 numbering used by Battler.
		int pos = System.Convert.ToInt32(transform.parent.name);
		Vector3 p = damageMessage.localPosition;
		p.x = isplayer ? _System.pubElemt.GetDamgePosPlay(pos) : _System.pubElemt.GetDamgePosXEmeny(pos);
		o.transform.localPosition = p;
		o.name = "Damage" + (isplayer ? pos : pos + 9);
		o.SetActiveRecursively(true);
		o.GetComponent<DamageMessage>().SetText(_text, true, true);
	}

	//点击角色：弹出角色信息
	public void ShowRoleInfo()
	{
		Transform root = UISystemManager.uiManager.transform;
		if(UISystemManager.uiManager.GetLoadUI("Public", root, UIManager._comBatName) == null)
		{
			return;
		}
		CurrentBattleRoleInfo info = new CurrentBattleRoleInfo();
		MyActionInfo.CBattlerRoleInfo side = isplayer ? _System.netWorld.GetAttackInfo() : _System.netWorld.GetDefendInfo();
		info.name = side.roleInfo.name;
		info.skillName = string.Empty;
		// A fighter with id 0 takes its name and skill from its side's roleInfo.
		int skillId = id == 0 ? side.roleInfo.skill : 0;	//主公的技能在他那一方的 roleInfo 里
		// Other fighters use the roleInfo table on the attacker's side or for defender types 1 and
		// 5, and the monster table for types 2 and 6. Any other type keeps the side's name and
		// skill id 0.
		if(id != 0 && (isplayer || side.type == 1 || side.type == 5))
		{
			info.name = _System.dateBase.roleInfo[id].name;
			skillId = _System.dateBase.roleInfo[id].skillId;
		}
		else if(id != 0 && (side.type == 2 || side.type == 6))
		{
			info.name = _System.dateBase.monster[id].monsterName;
			skillId = _System.dateBase.monster[id].skillID;
		}
		if(_System.dateBase.skillInfo.ContainsKey(skillId))
		{
			info.skillName = _System.dateBase.skillInfo[skillId].skillName;
		}
		// A quality of 0 or less is shown as 1.
		info.quality = hero.quality > 0 ? hero.quality : 1;
		info.level = hero.level;
		info.curBlood = curBlood;
		info.mxBlood = hero.maxhies;
		info.curMorale = (float)curfight;
		UISystemManager.uiManager.combat.SetComBatInfo(info);
	}
}
