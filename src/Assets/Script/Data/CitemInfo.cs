/*
 * Describes one tool, equipment piece or jewel as plain serializable fields. It nests its own
 * type: fengmoValues holds a second set of attribute values, and holes holds further CitemInfo
 * entries.
 */
using System;

//道具/装备/玉石信息
[Serializable]
public class CitemInfo
{
    public int myToolId;
    public string toolIndexName;//道具索引 (toolinfo)
    public string name;
    public string tooDesc;
    public int quality;//1-4
    public int subtype;//1-7 武器 8-9 盔甲 10/11 饰品
    public int count;
    public int strengthenLevel;
    //属性
    public float attack;
    public float defense;
    public float life;
    public float power;
    public float command;
    public float intelligence;
    public float hitrate;
    public float critrate;
    public float dodgerate;
    public float fight;
    public float fight_speed;
    //封魔
    public int fengmoLevel;
    public CitemInfo fengmoValues;
    //孔
    public int holeCount;
    public CitemInfo[] holes;
}
