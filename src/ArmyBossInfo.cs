/*
 * Runs the legion boss screen. Server replies arrive as ISFSObject in the Set... handlers, which
 * copy their fields into the shared ArmyBoss model and then redraw the labels, the damage ranking
 * and the cooldown and activity countdowns. Button presses reach ClickEvent by name, are checked
 * against the model locally, and send LegionBoss requests through _System.netWorld; the replies
 * return through the handlers. The static UIManager.legiondboss_lock flag, toggled by
 * ArmyBossClick, marks auto-challenge mode: it lights auto_atk, blocks manual battle, and makes a
 * successful cooldown purchase immediately request the next auto challenge. Countdowns are
 * one-second coroutines that restart themselves and decrement the model's fields in place.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System;

public class ArmyBossInfo : MonoBehaviour {

    [SerializeField]
    UILabel CoolTime;
    [SerializeField]
    UILabel effectEx;
    [SerializeField]
    UILabel experience;
    [SerializeField]
    UILabel num;
    [SerializeField]
    UILabel prestige;
    [SerializeField]
    UILabel Countdown;
    [SerializeField]
    UISprite expand;
    [SerializeField]
    Transform DamgeRank;
    [SerializeField]
    UIDragPanelContents Dragnum;
    [SerializeField]
    UILabel damge;
    [SerializeField]
    UILabel BossName;
    [SerializeField]
    UILabel percentage;
    [SerializeField]
    Transform CoolTimeIcon;
    [SerializeField]
    UILabel auto;
    [SerializeField]
    UILabel bossIntro;
    [SerializeField]
    UISprite auto_atk;
    /// <summary>
    /// Label prefixes: index 0 goes before the experience total, 1 before the reputation total, and
    /// 3 before the cooldown countdown.
    /// </summary>
    public string[] strEx;

    /// <summary>
    /// Message texts by index: 0 when battle is pressed during cooldown, 1 and 5 around the
    /// cooldown gold price, 2 when no support uses are left, 3 for the gold offer on support, and 4
    /// for both the state 3 popup and the gold shortage in SendSupport.
    /// </summary>
    public string[] TipExplain;

    private bool isUpdateTime = false;
    /// <summary>
    /// Shared by every handler and coroutine here; the countdown coroutines decrement its time
    /// fields directly, so any later read sees the seconds still left.
    /// </summary>
    public CArmyBossInfo ArmyBoss = new CArmyBossInfo();
    public int hh = 10;

	private void StartTest ()
	{
	    ArmyBoss.baseHitPoint = 10000;
	    ArmyBoss.hurtRankList = new HurtRank[hh];
	    for (int i = 0; i < hh; ++i)
	    {
	        ArmyBoss.hurtRankList[i].damage = (100 - i) * 10;
	        ArmyBoss.hurtRankList[i].rankId = i;
	        ArmyBoss.hurtRankList[i].userRoleName = UnityEngine.Random.Range(0, 100) + "sssss";
	    }

        StartCoroutine(SetDamgeRank());
	}

    void Update() {
        if (Input.GetKeyUp(KeyCode.A))
        {
        }
    }

    /// <summary>
    /// 获取界面信息
    /// </summary>
    /// <param name="result"></param>
    public void SetgetLegionBossInfo(ISFSObject result) {
        ArmyBoss.bossId = result.GetInt("bossId");
        ArmyBoss.bossName = result.GetUtfString("bossName");
        ArmyBoss.state = result.GetInt("state");
        ArmyBoss.hitPoint = result.GetLong("hitPoint");
        ArmyBoss.bossLevel = result.GetInt("bossLevel");
        ArmyBoss.baseHitPoint = result.GetLong("baseHitPoint");
        ArmyBoss.bossIntro = result.GetUtfString("bossIntro");

        // If the reply has no list, the previous hurtRankList is kept and drawn again.
        ISFSArray list = result.GetSFSArray("hurtRankList");
        if (list!=null) {
            int count = list.Count;
            ArmyBoss.hurtRankList = new HurtRank[count];
            for (int i = 0; i < count; i++) {
                ArmyBoss.hurtRankList[i].damage = list.GetSFSObject(i).GetLong("damage");
                ArmyBoss.hurtRankList[i].rankId = list.GetSFSObject(i).GetInt("randId");
                ArmyBoss.hurtRankList[i].userRoleName = list.GetSFSObject(i).GetUtfString("userRoleName");
            }
        }

        ISFSObject tt = result.GetSFSObject("additional");
        // A new object is made on every info reply, so an optional key missing from "additional"
        // falls back to the new object's defaults. SetuseMyLegionBossAdditional instead updates
        // the existing object, where a missing key keeps its earlier value.
        ArmyBoss.addittional = new Addittional();
        if (tt != null) {
            if (tt.ContainsKey("costGold")) {
                ArmyBoss.addittional.costGold = tt.GetInt("costGold");
            }
            ArmyBoss.addittional.maxUseCount = tt.GetInt("maxUseCount");
            if (tt.ContainsKey("costJianghun")) {
                ArmyBoss.addittional.costJianghun = tt.GetInt("costJianghun");
            }
            ArmyBoss.addittional.useCount = tt.GetInt("useCount");
            if (tt.ContainsKey("effectTips")) {
                ArmyBoss.addittional.effectTips = tt.GetUtfString("effectTips");
            }
        }
        ArmyBoss.myDamage = result.GetLong("myDamage");
        ArmyBoss.challageCooldownLeaveTime = result.GetInt("challageCooldownLeaveTime");
        ArmyBoss.battleTotalExperience = result.GetInt("battleTotalExperience");
        ArmyBoss.activityLeaveTime = result.GetInt("activityLeaveTime");
        ArmyBoss.battleTotalReputation = result.GetInt("battleTotalReputation");
        ArmyBoss.challageCooldownCostGold = result.GetInt("challageCooldownCostGold");
        ArmyBoss.autoChallageCostGold = result.GetInt("autoChallageCostGold");
        auto.text = "自动挑战(" + ArmyBoss.autoChallageCostGold + "元宝/次)";
        if (UIManager.legiondboss_lock) {
            auto_atk.enabled = true;
        }
        // Called last because SetArmyBossUIInfo reads every field filled above.
        SetArmyBossUIInfo();
    }

    /// <summary>
    /// 32.使用军团Boss助威
    /// </summary>
    /// <param name="result"></param>
    public void SetuseMyLegionBossAdditional(ISFSObject result) {

        // On failure, neither the model nor the labels change.
        if (!result.GetBool("isSuccess"))
        {
            return;
        }

        if (result.ContainsKey("costGold"))
        {
            ArmyBoss.addittional.costGold = result.GetInt("costGold");
        }
        ArmyBoss.addittional.maxUseCount = result.GetInt("maxUseCount");
        if (result.ContainsKey("costJianghun"))
        {
            ArmyBoss.addittional.costJianghun = result.GetInt("costJianghun");
        }
        ArmyBoss.addittional.useCount = result.GetInt("useCount");
        if (result.ContainsKey("effectTips"))
        {
            ArmyBoss.addittional.effectTips = result.GetUtfString("effectTips");
        }
        SetSupport();
    }

    /// <summary>
    /// 加速CD时间
    /// </summary>
    /// <param name="result"></param>
    public void SetaccelerateLegionBossChallageCooldownTime(ISFSObject result) {
        if (!result.GetBool("isSuccess")) {
            return;
        }
        // This does not stop a running cooldown coroutine; on its next tick the value goes from 0
        // to -1, which takes the <= 0 branch, clears the text and hides the icon.
        ArmyBoss.challageCooldownLeaveTime = 0;
        // In auto-challenge mode, buying off the cooldown is followed at once by the next auto
        // challenge request.
        if (UIManager.legiondboss_lock) {
            _System.netWorld.SendQuestionScenceInfo("LegionBoss.autoChallageLegionBoss",false);
        }
    }

    public bool isCanSupport() {
        // Support is allowed only while useCount is below maxUseCount; for example, 3 of 3 returns
        // false.
        if (ArmyBoss.addittional.useCount >= ArmyBoss.addittional.maxUseCount) {
            return false;
        }
        return true;
    }

    //冷却时间
    private IEnumerator SetchallageCooldownLeaveTime() {
        // Shows minutes:seconds without zero padding, so 125 seconds reads "2:5".
        CoolTime.text = strEx[3]  + "  " + (ArmyBoss.challageCooldownLeaveTime / 60) + ":" + (ArmyBoss.challageCooldownLeaveTime % 60);
        yield return new WaitForSeconds(1);
        ArmyBoss.challageCooldownLeaveTime--;
        if (ArmyBoss.challageCooldownLeaveTime <= 0)
        {
            CoolTime.text = string.Empty;
            CoolTimeIcon.GetComponent<BoxCollider>().enabled = false;
            CoolTimeIcon.GetChild(0).GetComponent<UISlicedSprite>().enabled = false;
        }
        else
        {
            // Each tick starts a fresh copy instead of looping, so StopAllCoroutines in
            // SetArmyBossUIInfo is what ends the chain.
            StartCoroutine(SetchallageCooldownLeaveTime());
        }
        
    }

    private void SetArmyBossUIInfo() {
        SetSupport();
        // Own damage as a share of base hit points; for example, 2500 of 10000 gives
        // "2500(25.00%)".
        damge.text = ArmyBoss.myDamage + "(" + (((float)ArmyBoss.myDamage / (float)ArmyBoss.baseHitPoint) * 100).ToString("F2") + "%)";
        BossName.text = "Lv." + ArmyBoss.bossLevel + " " + ArmyBoss.bossName;
        experience.text = strEx[0] + ArmyBoss.battleTotalExperience;
        prestige.text = strEx[1] + ArmyBoss.battleTotalReputation;

        percentage.text = "(" + (((float)ArmyBoss.hitPoint / (float)ArmyBoss.baseHitPoint) * 100f).ToString("F2") + "%)";
        bossIntro.text = ArmyBoss.bossIntro;

        // Stops the countdown chains and any rank build from an earlier reply before restarting
        // them. Without it, a refresh would leave two chains each decrementing the same field
        // every second.
        StopAllCoroutines();
        
        if (ArmyBoss.challageCooldownLeaveTime > 0) {
            // The text is cleared and the icon shown here; the coroutine writes the first
            // countdown text on its first pass.
            CoolTime.text= string.Empty;
            CoolTimeIcon.GetComponent<BoxCollider>().enabled = true;
            CoolTimeIcon.GetChild(0).GetComponent<UISlicedSprite>().enabled = true;
            StartCoroutine("SetchallageCooldownLeaveTime");
        }
        if (ArmyBoss.activityLeaveTime > 0)
        {
            StartCoroutine("SetactivityLeaveTime");
        }
        if (ArmyBoss.hurtRankList != null) {
            StartCoroutine(SetDamgeRank());
        }
        switch (ArmyBoss.state) {
            //boss剩余时间为0并且没有杀死，弹出提示框
            case 3:
                GameObject objs = UISystemManager.uiManager.GetComponent<PopUpsManager>().InstancePopUps().gameObject;
                PopUps showPopUps = objs.GetComponent<PopUps>();
                showPopUps.InitInfo("确定", "chance", TipExplain[4], PopUps.EnType.singleType, PopUps.EnScence.Scenc, PopUps.ActionType.activityClose);
                break;
        }
        
    }

    /// <summary>
    /// A costJianghun of -1 marks a gold price: the gold sprite and costGold are shown. Any other
    /// value shows the jianghun sprite and that cost.
    /// </summary>
    private void SetSupport() {
        effectEx.text = "效果(" + ArmyBoss.addittional.useCount + "/" + ArmyBoss.addittional.maxUseCount + "):\n" + ArmyBoss.addittional.effectTips;

        if (ArmyBoss.addittional.costJianghun == -1) {
            expand.spriteName = "gold";
            num.text = ArmyBoss.addittional.costGold.ToString();
        }else{
            expand.spriteName = "jianghun";
            num.text = ArmyBoss.addittional.costJianghun.ToString();
        }
    }

    //活跃时间
    private IEnumerator SetactivityLeaveTime() {
        // Same unpadded minutes:seconds format as the cooldown, with no prefix.
        Countdown.text = (ArmyBoss.activityLeaveTime / 60) + ":" + (ArmyBoss.activityLeaveTime % 60);
        yield return new WaitForSeconds(1);
        ArmyBoss.activityLeaveTime --;
        if (ArmyBoss.activityLeaveTime <= 0)
        {
            Countdown.text = string.Empty;
        }
        else
        {
            StartCoroutine(SetactivityLeaveTime());
        }
    }

    /// <summary>
    /// If the number of existing rows equals the list length, the rows are relabeled in place.
    /// Otherwise every row is destroyed and the Dragnum template is cloned once per entry.
    /// </summary>
    private IEnumerator SetDamgeRank() {
        int count = DamgeRank.GetChildCount();

        string _color = string.Empty;
        if (count == ArmyBoss.hurtRankList.Length) {
            for (int i = 0; i < count; i++) {
                Transform o = DamgeRank.GetChild(i);
                UILabel uName = o.transform.FindChild("name").GetComponent<UILabel>();
                UILabel uDamge = o.transform.FindChild("damge").GetComponent<UILabel>();
                // Ranks 1 to 3 each get their own NGUI color tag; every later rank shares the grey
                // one.
                switch (i)
                {
                    case 0:
                        _color = "[dd23ff]";
                        break;
                    case 1:
                        _color = "[239fff]";
                        break;
                    case 2:
                        _color = "[2eff42]";
                        break;
                    default:
                        _color = "[c0c0c0]";
                        break;
                }
                uName.text = _color + (i + 1) + "." + ArmyBoss.hurtRankList[i].userRoleName;
                // Damage with its share of base hit points; for example, 1000 of 10000 gives
                // "1000(10.00%)".
                uDamge.text = _color + ArmyBoss.hurtRankList[i].damage + "(" + (((float)ArmyBoss.hurtRankList[i].damage / (float)ArmyBoss.baseHitPoint) * 100).ToString("F2") + "%)";
            }
            yield break;
        }

        // Destroy only takes effect at the end of the frame. Yielding the returned bool makes
        // Unity resume on the next frame, after the old rows are gone and before the new clones
        // are added.
        yield return isDeleteChild(count);

        var pos = Dragnum.transform.localPosition;
        for (int i = 0; i < ArmyBoss.hurtRankList.Length; i++) {
            GameObject o = Instantiate(Dragnum.transform.gameObject) as GameObject;
            o.transform.parent = DamgeRank;
            o.transform.localScale = Vector3.one;
            // Each clone sits 30 units below the previous one, starting 30 below the template; a
            // template at y 0 gives rows at -30, -60, -90 and so on.
            pos.y += -30;
            o.transform.localPosition = pos;

            // Clones are named by their zero-based index.
            o.name = i.ToString();
            UILabel uName = o.transform.FindChild("name").GetComponent<UILabel>();
            UILabel uDamge = o.transform.FindChild("damge").GetComponent<UILabel>();
            switch (i)
            {
                case 0:
                    _color = "[dd23ff]";
                    break;
                case 1:
                    _color = "[239fff]";
                    break;
                case 2:
                    _color = "[2eff42]";
                    break;
                default:
                    _color = "[c0c0c0]";
                    break;
            }
            uName.text = _color + (i + 1) + "." + ArmyBoss.hurtRankList[i].userRoleName;
            uDamge.text = _color + ArmyBoss.hurtRankList[i].damage + "(" + (((float)ArmyBoss.hurtRankList[i].damage / (float)ArmyBoss.baseHitPoint) * 100).ToString("F2") + "%)"; ;
        }
    }

    private bool isDeleteChild(int count) {
        for (int i = 0; i < count; i++) {
            Destroy(DamgeRank.GetChild(i).gameObject);
        }
        return true;
    }

    private void SendCoolTime() {
        // SendCoolTime and SendSupport have no direct caller in this class; their names are passed
        // as strings to GoldUseMessageBox. This one checks the player's gold against a fixed 50
        // before sending.
        if (_System.gamedate.GetMainDate().gold < 50) {
            UISystemManager.uiManager.Warm_Less_gold();
            return;
        }
        _System.netWorld.SendQuestionScenceInfo("LegionBoss.accelerateLegionBossChallageCooldownTime",false);
    }

    private void SendSupport() {
        // Compares gold against costGold and not against the jianghun cost.
        if (_System.gamedate.GetMainDate().gold < ArmyBoss.addittional.costGold) {
            UISystemManager.uiManager.Load_Tx_Warming(TipExplain[4], 1);
            return;
        }
        _System.netWorld.SendQuestionScenceInfo("LegionBoss.useMyLegionBossAdditional",false);
    }

	//所有点击事件
	private void ClickEvent(string _name) {
        switch (_name) {
            //挑战
            case "Battle":
                if (UIManager.legiondboss_lock)
                {
                    UISystemManager.uiManager.Load_Tx_Warming("自动挑战Boss中", 2);
                }
                else 
                {
                    if (ArmyBoss.challageCooldownLeaveTime > 0)
                    {
                        UISystemManager.uiManager.Load_Tx_Warming(TipExplain[0], 2);
                        return;
                    }
                    // These flags are set before the challenge request is sent.
                    ScenceManager.isClickBossBattle = true;
                    UISystemManager.uiManager.jump_ui = "challageLegion";
                    _System.netWorld.SendQuestionScenceInfo("LegionBoss.challageLegionBoss",true);
                } 
            break;
            //关闭
            case "Close":
                // Closing asks the server Legion.isInLegion instead of hiding the panel locally.
                _System.netWorld.SendQuestionScenceInfo("Legion.isInLegion", true);
            break;
            //冷却(gold)
            case "CoolTime":
                if (ArmyBoss.challageCooldownLeaveTime <= 0) {
                    return;
                }
                // The displayed price is the remaining seconds times challageCooldownCostGold; for
                // example, 90 × 2 gives 180. The 50 passed with it is fixed.
                UISystemManager.uiManager.GoldUseMessageBox(this.transform, "ArmyBossCollTime", 50, "SendCoolTime", TipExplain[1] + (ArmyBoss.challageCooldownLeaveTime * ArmyBoss.challageCooldownCostGold) + TipExplain[5]);
            break;
            //助威
            case "Support":
                if (!isCanSupport())
                {
                    UISystemManager.uiManager.Load_Tx_Warming(TipExplain[2], 2);
                    return;
                }
                // If jianghun is short, the gold route through SendSupport is offered. Otherwise
                // the request is sent directly, with no gold check.
                if (_System.gamedate.GetMainDate().jianghun < ArmyBoss.addittional.costJianghun)
                {
                    UISystemManager.uiManager.GoldUseMessageBox(this.transform, "ArmyBossSupport", 50, "SendSupport", TipExplain[3]);
                    return;
                }
                _System.netWorld.SendQuestionScenceInfo("LegionBoss.useMyLegionBossAdditional",false);
            break;
        }
    }
}
