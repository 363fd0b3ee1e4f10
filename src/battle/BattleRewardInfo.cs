//战斗结果与奖励(_System.battle.battleReward)，由战斗回复填写；界面是 BattleRewardManager
public class BattleReward
{
	/// <summary>
	/// Plain data holder. The strings start empty rather than null, but the arrays have no default
	/// and may be null.
	/// </summary>
	public class CReward
	{
		public string[] goodsindex;	//物品索引
		public int[] goodscount;
		public int score;			//星级 0-3
		public int exp;
		public long asset;			//银两
		public int reputation;		//声望
		public int jianghun;		//将魂
		public string specialDesc = string.Empty;
		public string rewardTips = string.Empty;
	}

	/// <summary>
	/// The result is kept apart from the reward. SetCRewardNull drops only the reward, so GetResult
	/// still answers afterwards while GetCReward returns null.
	/// </summary>
	private CReward m_reward;
	private int m_result;			//1 胜利

	public BattleReward(CReward _reward, int _result)
	{
		m_reward = _reward;
		m_result = _result;
	}

	public CReward GetCReward()
	{
		return m_reward;
	}

	public int GetResult()
	{
		return m_result;
	}

	public void SetCRewardNull()
	{
		m_reward = null;
	}
}
