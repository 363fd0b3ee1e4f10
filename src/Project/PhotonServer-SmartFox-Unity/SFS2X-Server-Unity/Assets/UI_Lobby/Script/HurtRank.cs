using System;

//伤害排行榜的一行（世界Boss、军团Boss共用）
//是结构体：数组元素不用new直接赋值
public struct HurtRank
{
    //伤害
    public long damage;

    //名次
    public int rankId;

    public String userRoleName;
}
