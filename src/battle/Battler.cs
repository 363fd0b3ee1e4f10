/*
 * Plays a battle's recorded actions as a coroutine. For each action it finds the attacker and
 * targets from their slot numbers, plays the attack, waits actionTime, applies each hit, then
 * waits again. isPlayBattle is shared with BattlerManager and the close path. Clearing it stops
 * playback between steps and skips BattleEnd.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

//战斗播放状态（BattlerManager.battle），和 WeaponsList 挂在同一物体上
public class Battler : MonoBehaviour
{
	public bool isPlayBattle = false;//正在播放战斗

	[SerializeField]
	float actionTime = 0.5f;//出手、受击各占的时间

	//按出手顺序播放：每条 {round, pos, skill, fight, hits:[{pos, hurt, miss, fight, buff}]}，pos 0-8 攻方，9-17 守方
	//中途点 Close 跳过（isPlayBattle=false，结算由 Close 打开）
	public IEnumerator PlayBattle(ISFSArray _actions)
	{
		isPlayBattle = true;
		int round = 0;
		for (int i = 0; _actions != null && i < _actions.Size() && isPlayBattle; i++)
		{
			ISFSObject act = _actions.GetSFSObject(i);
			// The round label is refreshed only when the round changes. For example, actions with
			// rounds 1, 1, 2 update it twice.
			if (act.GetInt("round") != round)
			{
				round = act.GetInt("round");
				UISystemManager.uiManager.battlerUI.set_round(round);
			}
			ISFSArray hits = act.GetSFSArray("hits");
			MyBattlerCharantBeHaviour[] targets = new MyBattlerCharantBeHaviour[hits.Size()];
			for (int j = 0; j < hits.Size(); j++)
			{
				// Targets are found before the attack so that Attack can put skill effects on
				// them. A slot with no role gives null and is skipped later.
				targets[j] = GetRole(hits.GetSFSObject(j).GetInt("pos"));
			}
			MyBattlerCharantBeHaviour attacker = GetRole(act.GetInt("pos"));
			if (attacker != null)
			{
				attacker.Attack(act.GetInt("skill"), act.GetDouble("fight"), targets);
			}
			yield return new WaitForSeconds(actionTime);
			for (int j = 0; j < hits.Size() && isPlayBattle; j++)
			{
				ISFSObject hit = hits.GetSFSObject(j);
				if (targets[j] != null)
				{
					// A hit without a "fight" key keeps the target's current morale.
					targets[j].BeHit(hit.GetLong("hurt"), hit.GetBool("miss"), hit.ContainsKey("fight") ? hit.GetDouble("fight") : targets[j].curfight, hit.GetInt("buff"));
				}
			}
			yield return new WaitForSeconds(actionTime);
		}
		if (!isPlayBattle)
		{
			yield break;
		}
		isPlayBattle = false;
		UISystemManager.uiManager.battlerUI.BattleEnd();
	}

	//场上位置 pos 的角色（0-8 在 Player 下，9-17 在 Enemy 下，物体名是 0-8）
	MyBattlerCharantBeHaviour GetRole(int _pos)
	{
		// Slots 0-8 are children of Player named by the same number, and slots 9-17 are children
		// of Enemy, so slot 12 is Enemy/3. The method returns null if the row, the slot or its
		// "Role" child is missing.
		Transform row = transform.FindChild(_pos <= 8 ? "Player" : "Enemy");
		Transform role = row == null ? null : row.FindChild((_pos <= 8 ? _pos : _pos - 9).ToString());
		if (role == null || role.FindChild("Role") == null)
		{
			return null;
		}
		return role.FindChild("Role").GetComponent<MyBattlerCharantBeHaviour>();
	}
}
