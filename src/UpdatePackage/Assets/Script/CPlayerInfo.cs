//战斗双方玩家信息（_System.playerInfo / enemyInfo）
public class CPlayerInfo
{
}
