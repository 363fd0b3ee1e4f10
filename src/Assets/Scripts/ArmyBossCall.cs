/*
 * Runs the legion boss summoning panel. SetcallLegionBossInfo copies the server reply into
 * Bosscall, and SetCallBossInfo uses legionBossState to choose, through SetBossState, which group
 * to show: the contribution bar and summon button, the summon countdown, or the boss-killed
 * message. Button names arrive in ClickEvent. Adding contribution is allowed only below the
 * maximum and summoning only at it, and the replies return through SetsupplyLegionBossContribution
 * and SetcallLegionBoss. When the countdown runs out, the panel requests
 * LegionBoss.getLegionBossInfo.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class ArmyBossCall : MonoBehaviour {

    [SerializeField]
    UILabel tipsInfo;
    [SerializeField]
    UILabel tipsCondition;
    [SerializeField]
    UILabel tipsReward;
    [SerializeField]
    UILabel tipsHurtRank;
    [SerializeField]
    UISlider bar;
    [SerializeField]
    UILabel num;
    [SerializeField]
    UILabel armyTitle;
    [SerializeField]
    UIImageButton addCon;
    [SerializeField]
    UIImageButton clickcall;
    [SerializeField]
    UILabel BosslevelTitle;
    [SerializeField]
    UILabel Bosslevel;
    [SerializeField]
    UILabel CallTime;
    [SerializeField]
    UILabel tipsBossLevel;
    [SerializeField]
    UILabel strName;
    /// <summary>
    /// Message shown in the gold box before adding contribution.
    /// </summary>
    public string tip;
    [SerializeField]
    string timeTip;
    [SerializeField]
    UILabel bossKill;
    CArmyBossCall Bosscall = new CArmyBossCall();
    void Start () {
	
	}

    /// <summary>
    /// 获取军团开启王座初始化信息
    /// </summary>
    /// <param name="result"></param>
    public void SetcallLegionBossInfo(ISFSObject result) {
        Bosscall.legionBossLeaveStartTime = result.GetInt("legionBossLeaveStartTime");
        Bosscall.legionBossState = result.GetInt("legionBossState");
        Bosscall.nowLegionContribution = result.GetInt("nowLegionContribution");
        Bosscall.maxLegionContribution = result.GetInt("maxLegionContribution");
        Debug.Log(Bosscall.nowLegionContribution + "__" + Bosscall.maxLegionContribution);
        Bosscall.tipsBossLevel = result.GetUtfString("tipsBossLevel");
        Bosscall.legionBossLevel = result.GetInt("legionBossLevel");
        Bosscall.legionBossIntro = result.GetUtfString("legionBossIntro");
        Bosscall.tipsCondition = result.GetUtfString("tipsCondition");
        Bosscall.tipsReward = result.GetUtfString("tipsReward");
        Bosscall.tipsHurtRank = result.GetUtfString("tipsHurtRank");
        Bosscall.legionBossId = result.GetInt("legionBossId");
        Bosscall.legionBossName = result.GetUtfString("legionBossName");
        Bosscall.tipsLegionBossClose = result.GetUtfString("tipsLegionBossClose");

        SetCallBossInfo();
    }

    /// <summary>
    /// 增加贡献
    /// </summary>
    /// <param name="result"></param>
    public void SetsupplyLegionBossContribution(ISFSObject result) {
        if (!result.GetBool("isSuccess"))
        {
            return;
        }

        // This reply uses different keys ("...LegionBossContribution") from the info reply's
        // "nowLegionContribution" and "maxLegionContribution".
        Bosscall.nowLegionContribution = result.GetInt("nowLegionBossContribution");
        Bosscall.maxLegionContribution = result.GetInt("maxLegionBossContribution");
        SetContribution(Bosscall.nowLegionContribution, Bosscall.maxLegionContribution);
    }
    /// <summary>
    /// 开启军团王座
    /// </summary>
    /// <param name="result"></param>
    public void SetcallLegionBoss(ISFSObject result) {
        if (!result.GetBool("isSuccess"))
        {
            return;
        }
        // Switches straight to the countdown group, using the level and start time from this
        // reply.
        SetBossState(false, false, true);
        Bosslevel.text = result.GetInt("legionBossLevel").ToString();
        StartCoroutine(SetCallTime(result.GetInt("legionBossLeaveStartTime")));
    }

    /// <summary>
    /// Each flag shows one group: start is the contribution and summon controls, ing is the level
    /// and countdown, and end is the killed message. Every call also refreshes bossKill's text from
    /// tipsLegionBossClose, even when it is hidden.
    /// </summary>
    private void SetBossState(bool end, bool start, bool ing) {
        armyTitle.enabled = start;
        addCon.enabled = start;
        addCon.GetComponent<BoxCollider>().enabled = start;
        addCon.transform.GetChild(0).GetComponent<UISlicedSprite>().enabled = start;
        bar.enabled = start;
        bar.transform.GetChild(0).GetComponent<UISlicedSprite>().enabled = start;
        bar.transform.GetChild(1).GetComponent<UISlicedSprite>().enabled = start;
        clickcall.enabled = start;
        clickcall.GetComponent<BoxCollider>().enabled = start;
        clickcall.transform.GetChild(0).GetComponent<UISlicedSprite>().enabled = start;
        clickcall.transform.GetChild(1).GetComponent<UILabel>().enabled = start;
        num.enabled = start;

        bossKill.enabled = end;
        bossKill.text = Bosscall.tipsLegionBossClose;

        BosslevelTitle.enabled=ing;
        Bosslevel.enabled = ing;
        CallTime.enabled = ing;
    }

    /// <summary>
    /// 设置时间
    /// </summary>
    /// <param name="_time"></param>
    private IEnumerator SetCallTime(int _time) {
        // The decrement comes before the first display, so 90 first shows "1:29". Once the value
        // reaches 0 after the wait, the panel asks the server for boss info instead of restarting.
        _time--;
        CallTime.text = (_time / 60).ToString() + ":" + (_time % 60).ToString() + timeTip;
        yield return new WaitForSeconds(1);
        if (_time <= 0)
        {
            _System.netWorld.SendQuestionScenceInfo("LegionBoss.getLegionBossInfo", false);
        }
        else
        {
            StartCoroutine(SetCallTime(_time));
        }
    }

    /// <summary>
    /// 设置界面状态
    /// </summary>
    private void SetCallBossInfo() {
       
        Bosslevel.text = Bosscall.legionBossLevel.ToString();
        tipsInfo.text = Bosscall.legionBossIntro;
        tipsCondition.text = Bosscall.tipsCondition;
        tipsReward.text = Bosscall.tipsReward;
        tipsHurtRank.text = "[00CC00]" + Bosscall.tipsHurtRank;
        strName.text = "Lv." + Bosscall.legionBossLevel + " " + Bosscall.legionBossName;
        tipsBossLevel.text = Bosscall.tipsBossLevel;
        SetContribution(Bosscall.nowLegionContribution, Bosscall.maxLegionContribution);
        // States other than 0, 1 and 3 leave the visible groups as they were.
        switch (Bosscall.legionBossState) {
            //军团王座开始状态
            case 0:
                SetBossState(false, true, false);
            break;
            //军团王座剩余开启状态
            case 1:
                SetBossState(false, false, true);
                StartCoroutine(SetCallTime(Bosscall.legionBossLeaveStartTime));
            break;
            //军团王座已杀死状态
            case 3:
                SetBossState(true, false, false);
            break;
        }
    }

    private void SetContribution(int now, int max) {
        num.text = now + "/" + max;
        Debug.Log((float)now / (float)max);
        // Fraction for the slider; for example, 30 of 60 gives 0.5.
        bar.sliderValue = (float)now / (float)max;
    }

    public bool isfullContribution() {
        // Contribution counts as full when now is at or above max.
        if (Bosscall.nowLegionContribution >= Bosscall.maxLegionContribution) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 增加贡献
    /// </summary>
    private void SendAddContribution()
    {
        _System.netWorld.SendQuestionScenceInfo("LegionBoss.supplyLegionBossContribution", false);
    }

    /// <summary>
    /// 按钮都可点击
    /// </summary>
    /// <param name="_name"></param>
    private void ClickEvent(string _name)
    {
        switch (_name)
        {
            case "Close":
                _System.netWorld.SendQuestionScenceInfo("Legion.isInLegion", true);
            break;
            //addContribution
            case "AddContribution":
                if (isfullContribution())
                {
                    UISystemManager.uiManager.Load_Tx_Warming("军团贡献已满",2);
                    return;
                }
                // SendAddContribution is passed by name; it is the only code here that sends the
                // supply request.
                UISystemManager.uiManager.GoldUseMessageBox(this.transform, "ArmyBossCall", 50, "SendAddContribution", tip);
            break;
            case "ClickCall":
                if (!isfullContribution())
                {
                    UISystemManager.uiManager.Load_Tx_Warming("军团贡献不足", 2);
                    return;
                }
                _System.netWorld.SendQuestionScenceInfo("LegionBoss.callLegionBoss", false);
                break;
        }
    }
}
