using UnityEngine;

//当前战斗的类型(防守方type)：1/5 PVP，2/6 PVE(副本)，3 世界BOSS，4 军团BOSS
public class StartBattart
{
	public static int pvType = 0;
}
