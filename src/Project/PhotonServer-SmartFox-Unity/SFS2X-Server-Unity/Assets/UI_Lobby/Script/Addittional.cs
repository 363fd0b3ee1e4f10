using System;

//助威加成（世界Boss、军团Boss共用）
public class Addittional
{
    //花费元宝
    public int costGold;

    //花费将魂，-1表示用元宝
    public int costJianghun;

    //已用次数 / 最多次数
    public int useCount;
    public int maxUseCount;

    //效果说明
    public String effectTips;
}
