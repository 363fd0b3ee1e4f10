/*
 * Starts battle playback and replays it. StartBattle lays out both sides from NetWorld's attack
 * and defend info, removes the loading tip, arms click input and runs Battler.PlayBattle. The
 * actions are kept, so a replay from the reward screen runs the same sequence.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

//战斗管理器（场景物体 BattlerManager，_System.battle）：2D 战斗相机 Camera2D 是它的子物体
public class BattlerManager : MonoBehaviour
{
	public CShowRole showRole;          //界面上的 3D 人物展示
	public MyActionInfo actionInfo;     //战斗播放
	public Battler battle;              //战斗播放状态，同一物体上有 WeaponsList
	public BattleReward battleReward;   //本场战斗的结算（战斗返回时填写）

	ISFSArray actions;                  //本场的出手顺序（回放再用）

	//战斗返回（战斗界面已打开）：摆好双方，再按出手顺序播放
	public IEnumerator StartBattle(ISFSArray _actions)
	{
		NetWorld net = _System.netWorld;
		actions = _actions;
		// This is set before layout, so playback counts as running during setup too.
		battle.isPlayBattle = true;
		yield return StartCoroutine(actionInfo.InitBattlerInfo(net.GetAttackInfo(), net.GetDefendInfo(), net.effectTips));
		Transform tip = UISystemManager.uiManager.transform.FindChild("Loading_atk");	//双方摆好了：去掉“加载战斗”的提示
		if (tip != null)
		{
			yield return StartCoroutine(tip.GetComponent<Loading_atk>().DeleteItself());
		}
		GetComponent<BattleInputManager>().SetInit(true);
		yield return StartCoroutine(battle.PlayBattle(actions));
	}

	//回放：关掉结算界面，把双方重新摆好，再播一遍（点的按钮在结算界面上，播放挂在 BattlerManager 上）
	public IEnumerator SetPlayBack(Transform rewardUI)
	{
		NetWorld net = _System.netWorld;
		// Without both sides' info nothing is replayed, and the reward screen stays open.
		if (net.GetAttackInfo() == null || net.GetDefendInfo() == null)
		{
			yield break;
		}
		// The replay is not awaited, so the reward screen is destroyed in the same call while the
		// replay proceeds.
		StartCoroutine(PlayBack());
		if (rewardUI != null)
		{
			Destroy(rewardUI.gameObject);
		}
	}

	IEnumerator PlayBack()
	{
		NetWorld net = _System.netWorld;
		actionInfo.ClearScenceRole();
		battle.isPlayBattle = true;
		// One frame passes between clearing the old roles and laying out the new ones.
		yield return null;
		yield return StartCoroutine(actionInfo.InitBattleRoleInfo(net.GetAttackInfo(), net.GetDefendInfo()));
		GetComponent<BattleInputManager>().SetInit(true);
		yield return StartCoroutine(battle.PlayBattle(actions));
	}
}
