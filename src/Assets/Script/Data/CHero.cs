/*
 * Holds one general's data as plain serializable fields, with no behaviour of its own. The fields
 * cover identity and growth, base stats, bonus values, soul-refining caps and changes, and
 * recruitment requirements. Other code fills and reads them.
 */
using System;

//武将信息
[Serializable]
public class CHero
{
    public int id;//0 为主公
    public string name;
    public string head;
    public string des;
    public int level;
    public int exp;
    public int maxexp;
    public int quality;//1 起
    public int skill;//技能ID
    public int weaponType;//1-7
    public int _type;//2 武力型
    public int fosterPinJie;//品阶
    public bool inWar;
    //属性
    public int attack;
    public int defense;
    public int intelligence;
    public int command;
    public int power;
    public int hitPoint;
    public int speed;
    //附加值
    public int add_attack;
    public int add_defense;
    public int add_intelligence;
    public int add_command;
    public int add_hitPoint;
    public int add_power;
    /// <summary>
    /// The bonuses from here on are float rates, while the bonuses above are whole ints.
    /// </summary>
    public float add_critrate;
    public float add_miss;
    public float add_mana;
    public float add_hitrare;
    public float add_fight_speed;
    //炼魂
    public int maxIntelligence;
    public int maxCommand;
    public int maxPower;
    public int changPower;//-100 未炼魂
    public int changCommand;
    public int changIntelligence;
    //招募条件
    public int requireLevel;
    public int requireJianghun;
    public int requireReputation;
}
