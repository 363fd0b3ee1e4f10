//竞技场活动宝箱：宝箱名和奖励（RankManager 显示宝箱信息用）
public class chest_reward
{
	public string name;
	/// <summary>
	/// Reward held as one string, beside the chest's name.
	/// </summary>
	public string reward;
}
