//点击战斗角色时弹出的信息(ComBat.SetComBatInfo)
public class CurrentBattleRoleInfo
{
	/// <summary>
	/// ShowRoleInfo fills a fresh instance each time a fighter is clicked.
	/// </summary>
	public string name;
	public string skillName;
	public int quality;
	public int level;
	public long curBlood;
	public long mxBlood;
	/// <summary>
	/// Copied from the fighter's curfight, where 100 or more counts as full morale.
	/// </summary>
	public float curMorale;	//士气 0-100
}
