/*
 * Lucky-tree state from the server: watering flag, cooldown left, held and new drops.
 */
using System.Collections.Generic;

//场景仙树信息：能否浇水，冷却剩余时间，已有的和新产出的掉落道具
public class LuckyTreeDropDownItem
{
    public bool waterAble;
    public int leftTime;
    public List<dropDownItem> dropDownList;
    public List<dropDownItem> newDropDownList;
}
