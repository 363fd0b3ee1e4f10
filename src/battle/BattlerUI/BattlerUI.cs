/*
 * Drives the battle HUD: it starts battle music, builds the info panel showing both combatants'
 * names, speeds, levels and buff icons, and shows timed popups for buff details and a level hint.
 * SetBattlerRoleInfo must run first, because it creates the "Battleinfo(Clone)" panel that
 * set_round and set_strong_show look up and stores the roles and level that the popups read later.
 * Popups go under the shared UI manager's transform and are destroyed after two seconds by
 * SetDelete. BattleEnd loads the reward screen and clears battle input.
 */
using UnityEngine;
using System.Collections;

public class BattlerUI : MonoBehaviour
{
    /// <summary>
    /// Copied from UIManager.new_man_in only on the branch where that flag skips the music.
    /// </summary>
    private bool new_man=false;
	/// <summary>
	/// Set true in Awake, so other code can read it while this HUD exists.
	/// </summary>
	public static bool inbattle;
	/// <summary>
	/// Prefix of each buff icon's name; ShowBuffDescribtion strips it to get the icon's index back.
	/// </summary>
	public static string g_buffPreStr="buff_";
    private MyActionInfo.RoleBattlerUI role1;
    private MyActionInfo.RoleBattlerUI role2;
	void Awake()
	{
        inbattle = true;
	}
    /// <summary>
    /// Level of role1, saved in SetBattlerRoleInfo for the formula in SetNoviceType.
    /// </summary>
    int level=0;
	void Music_Play()
	{
		// When the new_man_in flag is set, no music is played. Otherwise pvType picks the track: 2
		// or 6 gives the battle theme, 1 or 5 the pvp theme, 3 or 4 the boss theme at a lower
		// volume, and any other value plays nothing.
		if(UIManager.new_man_in)
		{    
			new_man=UIManager.new_man_in;
		}
		else 
		if (StartBattart.pvType == 2 || StartBattart.pvType == 6)
		{
			_System.music_manager.Play(music_name.battle,0.5f);
		}
		else if(StartBattart.pvType == 1||StartBattart.pvType == 5)
		{
			_System.music_manager.Play(music_name.battle_pvp,0.5f);
		}
		else if(StartBattart.pvType == 3 || StartBattart.pvType == 4)
		{
			_System.music_manager.Play(music_name.battle_boss,0.4f);
		}
	}
    public void set_round(int round)
    {
        // Unity names an instantiated copy "Battleinfo(Clone)", so this fails until
        // SetBattlerRoleInfo has built the panel.
        UILabel label_round = transform.FindChild("Battleinfo(Clone)").FindChild("round").GetComponent<UILabel>();
        label_round.text = "第[fffd34]" + round + "[-]回合";
    }
    public void SetBattlerRoleInfo(MyActionInfo.RoleBattlerUI role1, MyActionInfo.RoleBattlerUI role2, string effectTips)
    {
        // Kept so ShowBuffDescribtion can later map a clicked icon back to its role's buff data.
        this.role1 = role1;
        this.role2 = role2;
		Music_Play();
        GameObject BattleInfo = Resources.Load("UI/Public/Battleinfo") as GameObject;
        if (BattleInfo == null)
        {
            Debug.LogError("init BaattleInfo is null");
            return;
        }
        GameObject tempBattleInfo = Instantiate(BattleInfo) as GameObject;
        tempBattleInfo.transform.parent = this.transform;
        // The panel is parented first and then given its local position and scale, so both are
        // relative to this HUD.
        tempBattleInfo.transform.localPosition = new Vector3(0, 7, 0);
        tempBattleInfo.transform.localScale = Vector3.one;
        //name1
        UILabel label_name1 = tempBattleInfo.transform.FindChild("Name01").GetComponent<UILabel>();
        label_name1.text = "[f3bc47]"+ role1.name;
        //name2
        UILabel label_name2 = tempBattleInfo.transform.FindChild("Name02").GetComponent<UILabel>();
        label_name2.text = "[f3bc47]"+ role2.name;

        UILabel label_speed1 = tempBattleInfo.transform.FindChild("speed1").GetComponent<UILabel>();
        label_speed1.text = "[e0dab0]"+ role1.speed.ToString();

        UILabel label_speed2 = tempBattleInfo.transform.FindChild("speed2").GetComponent<UILabel>();
        label_speed2.text = "[e0dab0]"+ role2.speed.ToString();

        // level
        UILabel label_level1 = tempBattleInfo.transform.FindChild("Level01").GetComponent<UILabel>();
        label_level1.text = "[e0dab0]Lv" + role1.level.ToString();
        level = role1.level;
        // When the defender type is 2, the second level shown comes from the monster table entry
        // of the first defending hero, not from role2.level.
        if (_System.netWorld.GetDefendInfo().type == 2)
        {
            int monsterId = _System.netWorld.GetDefendInfo().heros[0].id;
            UILabel label_level2 = tempBattleInfo.transform.FindChild("Level02").GetComponent<UILabel>();
            label_level2.text = "[e0dab0]Lv" + _System.dateBase.monster[monsterId].level.ToString();
        }
        else
        {
            UILabel label_level2 = tempBattleInfo.transform.FindChild("Level02").GetComponent<UILabel>();
            label_level2.text = "[e0dab0]Lv" + role2.level.ToString();
        }
        Transform buffs1 = tempBattleInfo.transform.FindChild("Buffs_1");
        Transform buffs2 = tempBattleInfo.transform.FindChild("Buffs_2");
        SetBuffShow(buffs1, role1);
        float width2 = SetBuffShow(buffs2, role2);
        BattleInfo = null;
        // Must come after the panel exists, since it searches for the panel's Close button.
        set_strong_show();
		
    }
    //返回buff格子的总宽度
    private float SetBuffShow(Transform buffList, MyActionInfo.RoleBattlerUI role)
    {
        int[] ids;
        // A null buff list is treated as empty, so no icons are made and the returned width is 0.
        if (role.buffIds == null)
            ids = new int[0];
        else
            ids = role.buffIds;
        string[] msgs = role.buffMsgs;
        GameObject BuffShow = Resources.Load("UI/Public/BuffShow") as GameObject;
        for (int i = 0; i < ids.Length; i++)
        {
            GameObject tempBuffShow = Instantiate(BuffShow) as GameObject;
            ExternalBuffInfo ebi = _System.dateBase.externBuff[ids[i]];
            // With this name, the icon at index 2 becomes "buff_2", which ShowBuffDescribtion
            // parses back to 2.
            tempBuffShow.name = g_buffPreStr + i;
            tempBuffShow.GetComponent<UISprite>().spriteName = ebi.icon;
            tempBuffShow.transform.parent = buffList;
            tempBuffShow.transform.localPosition = Vector3.zero;
            tempBuffShow.transform.localScale = BuffShow.transform.localScale;
        }
        buffList.GetComponent<UIGrid>().repositionNow = true;
        // The width is cell width times icon count: for example, 3 buffs in 40-unit cells give
        // 120.
        float width = buffList.GetComponent<UIGrid>().cellWidth * ids.Length;
        return width;
    }
    //是否显示新手，主角提示信息
    private void InitNoviceType(bool isNoviceType)
    {
    }
    /// <summary>
    /// 设置系统弹出
    /// </summary>
    public void SetNoviceType()
    {
        // Returns early if an Explain popup is still open, so only one is ever shown.
        if ((bool)UISystemManager.uiManager.transform.FindChild("Explain"))
        {
            return;
        }
        GameObject Explain1 = Resources.Load("UI/Public/Explain") as GameObject;
        if (Explain1 == null)
        {
            return;
        }
        GameObject Explaintemp = Instantiate(Explain1) as GameObject;
        Explaintemp.transform.parent = UISystemManager.uiManager.transform;
        Explaintemp.transform.localPosition = Explain1.transform.localPosition;
        Explaintemp.transform.localScale = Vector3.one;
        Explaintemp.name = Explain1.transform.name;

         
        string label_level = string.Empty;
        int thisLv = level;
        // Below level 50 the hint is 105 minus the level (level 10 gives 95). From 50 to 78 it is
        // 55 minus twice the levels above 50 (level 60 gives 35). Above 78 the label is left
        // empty.
        if (thisLv < 50)
        {//战斗等级=105-Ｘ
            label_level = (105 - thisLv).ToString();
        }
        else if (thisLv <= 78)
        {
            label_level = (55 - (thisLv - 50) * 2).ToString();
        }
        // level
        UILabel label_level1 = Explaintemp.transform.FindChild("avle").GetComponent<UILabel>();
        label_level1.text = label_level;

        StartCoroutine(SetDelete(Explaintemp));

    }


    public void ShowBuffDescribtion(Transform tran)
    {
        MyActionInfo.RoleBattlerUI role;
        string roleType = tran.parent.name;
        // The parent grid's name tells which side was clicked; any grid other than "Buffs_1" is
        // read as role2.
        if (roleType == "Buffs_1")
        {
            role = role1;
        }
        else
        {
            role = role2;
        }
        int index = System.Convert.ToInt32(tran.name.Substring(g_buffPreStr.Length));
        Transform oldTran = (Transform)UISystemManager.uiManager.transform.FindChild("buffDescribtion");
        // The old popup is only hidden here; its own SetDelete coroutine still destroys it later.
        if (oldTran != null)
        {
            oldTran.gameObject.SetActiveRecursively(false);
        }
        GameObject Explain1 = Resources.Load("UI/Public/buffDescribtion") as GameObject;
        if (Explain1 == null)
        {
            return;
        }
        GameObject Explaintemp = Instantiate(Explain1) as GameObject;
        Explaintemp.transform.parent = UISystemManager.uiManager.transform;
        // Role1's popup is placed to the right of the clicked icon and role2's to its left, each
        // offset by the grid and icon positions.
        if (roleType == "Buffs_1")
        {
            Explaintemp.transform.localPosition = new Vector3(30f + tran.parent.localPosition.x + tran.localPosition.x + 50, Explain1.transform.localPosition.y, Explain1.transform.localPosition.z);
        }
        else
        {
            Explaintemp.transform.localPosition = new Vector3(tran.parent.localPosition.x + tran.localPosition.x - tran.localScale.x - 20f, Explain1.transform.localPosition.y, Explain1.transform.localPosition.z);
        }

        Explaintemp.transform.localScale = Vector3.one;
        Explaintemp.name = Explain1.transform.name;
        // The index indexes buffIds and buffMsgs in parallel, so both arrays must match the icons
        // SetBuffShow built.
        int externalBuffIndex = role.buffIds[index];
        Explaintemp.transform.FindChild("title").GetComponent<UILabel>().text = _System.dateBase.externBuff[externalBuffIndex].title;
        Explaintemp.transform.FindChild("explain").GetComponent<UILabel>().text = role.buffMsgs[index];
        StartCoroutine(SetDelete(Explaintemp));
    }
    /// <summary>
    /// Destroys the given object two seconds after the call; both popups use it.
    /// </summary>
    private IEnumerator SetDelete(GameObject _t)
    {
        yield return new WaitForSeconds(2.0f);
        Destroy(_t);
    }

    public void BattleEnd()
    {
        StartCoroutine(BattleEndAction());
        // Runs right away and does not wait for the reward coroutine that was just started.
        _System.battle.transform.GetComponent<BattleInputManager>().SetInit(false);
    }	
    public IEnumerator BattleEndAction()
    {
        // The reward UI is loaded first; its info is filled only when the battle has reward data.
        yield return UISystemManager.uiManager.GetLoadUI("BattleReward", UISystemManager.uiManager.transform, "BattleReward", false);
        if (_System.battle.battleReward != null)
        {
			
            yield return StartCoroutine(UISystemManager.uiManager.battleReward.SetBattleRewardInfo());
        }	
        
    }
    void Start()
    {
        // In weak-guide mode, clears that guide's leftovers once the HUD starts.
        if (WeakGuide.isWeakGuide)
            weakguid();
    }

    void set_strong_show()
    {
        if (StrongGuidanceManager.isStrongGuide)
        {
            // During strong guidance the panel's Close button is hidden so the guided flow cannot
            // be left.
            transform.FindChild("Battleinfo(Clone)").FindChild("Close").gameObject.SetActiveRecursively(false);
        }
    }
    void weakguid()
    {
        Debug.Log("in");
        Transform WeakGuide = UISystemManager.uiManager.transform.FindChild("WeakGuide");
        // If the arrow is active, it is hidden.
        GameObject arrow = WeakGuide.GetComponent<WeakGuide>().arrow;
        if (arrow.active)
            arrow.SetActiveRecursively(false);
        Transform outtime = WeakGuide.FindChild("WeakG_fbClear");
        if (outtime != null)
            Destroy(outtime.gameObject);
        // The variable now points to the child "saodangGuidee". If that child exists, it is
        // destroyed and its per-user PlayerPrefs key, the role name plus "saodangGuidee", is
        // deleted.
        WeakGuide = WeakGuide.FindChild("saodangGuidee");
        if (WeakGuide != null)
        {
            Destroy(WeakGuide.gameObject);
            string key = _System.gamedate.GetMainDate().userRoleName;
            PlayerPrefs.DeleteKey(key+"saodangGuidee");
        }
    }
}
