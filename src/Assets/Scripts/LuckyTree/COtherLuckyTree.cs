//好友的招财树（LuckyTree.getLuckyTreeMainInfoOther）
public class COtherLuckyTree
{
	/// <summary>
	/// Starts with the same fields as COnselfLuckyTree, but has no fruit, rewards or records.
	/// </summary>
	public int waterReward;
	public int waterTime;
	public int experience;
	public int maxExperience;
	public int level;
	public string roleName;
	public int waterTimeOther;//今天好友给这棵树浇水的次数
	/// <summary>
	/// The daily cap that pairs with waterTimeOther.
	/// </summary>
	public int waterTimeOtherMax;
	public CFriendInfo[] friendInfo;
}
