//服务器发来的一个仙树掉落道具（LuckyTree.getLuckyTreeInfo 的 dropDownList/newDropDownList）
public class dropDownItem
{
    public int count;
    public string toolIndexName;
}
