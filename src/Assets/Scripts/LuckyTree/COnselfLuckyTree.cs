//自己的招财树（LuckyTree.getLuckyTreeMainInfo）
public class COnselfLuckyTree
{
	public int waterReward;//浇水银币奖励
	public int waterTime;//剩余浇水次数
	public int experience;
	public int maxExperience;
	public int level;
	public string roleName;
	public int ruyiguoCount;//招财果数量
	/// <summary>
	/// Both reward arrays hold struct entries, so copying an element copies its fields.
	/// </summary>
	public LuckyTreeReward[] luckyReward;//现有招财果的奖励
	public LuckyTreeReward[] NextluckyReward;//下一个招财果的奖励
	/// <summary>
	/// Plain text lines, one per recorded watering.
	/// </summary>
	public string[] record;//浇水记录
	public CFriendInfo[] friendInfo;
}
