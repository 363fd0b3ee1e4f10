/*
 * Holds one hero and its gear as plain public fields, marked Serializable so Unity can save and
 * show them. It keeps the total stats, a matching add_ value for the bonus part of each, and a
 * five-slot equipment array whose slots all start null, meaning empty.
 */
using System;

//武将及其装备 (官邸/神兵坊/玉石台)
[Serializable]
public class heroequip
{
	public int heroid;
	public string name;
	public int type;//2 武力型
	public int weaponType;
	public int level;
	public int quality;
	public int pinjie;
	public int exp;
	public int maxexp;
	public int skill_id;
	public int speed;
	//总值
	public int life;
	public int attack;
	public int defense;
	public int power;
	public int command;
	public int intelligence;
	public float critrate;
	public float hitrate;
	public float miss;
	public float mana;
	public float fight_speed;
	//附加值
	public int add_life;
	public int add_attack;
	public int add_defense;
	public int add_power;
	public int add_command;
	public int add_intelligence;
	public float add_critrate;
	public float add_hitrate;
	public float add_miss;
	public float add_mana;
	public float add_fight_speed;
	//1 武器 2 盔甲 3,4 饰品; null 为空
	public CitemInfo[] equipments = new CitemInfo[5];
}
