/*
 * Drives the world boss panel. SetgetWorldBossInfo parses the server response into a WorldBoss
 * record, and SetBossInfo then draws life, inspire cost and the damage ranking. A boss in state 2
 * triggers a reward request, and its answer, SetgetWorldBossDeadRewardInfo, fills the scene's drop
 * items and switches the panel to the defeated view. SetCoolTime counts the cooldown down once per
 * second and mirrors it in the static field. Update destroys the panel once the screen that hosts
 * it is gone.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

public class WorldBossManager : MonoBehaviour
{
    [SerializeField]
    private UISlider bossLife;
    [SerializeField]
    private UILabel coolTime, effect, cost, lifeVale, myDamage;
    [SerializeField]
    private Transform DamageList, DamageNameList;
    [SerializeField]
    private string miaoStr, myDamageStr;
    [SerializeField]
    private UILabel bossName;
    [SerializeField]
    private UISprite costIcon;
    [SerializeField]
    private UILabel exmain;
    [SerializeField]
    private string[] exmainStr;
    [SerializeField]
    private UILabel bossDeath;
    [SerializeField]
    private UILabel auto;
    [SerializeField]
    private UISprite auto_atk;
    [SerializeField]
    private BossClick b_c;
    /// <summary>
    /// Static, so other code can read the remaining cooldown without a reference to this panel.
    /// Each SetCoolTime tick updates it.
    /// </summary>
    public static int challageCooldownLeaveTime = 0;
    WorldBoss boss = new WorldBoss();
    /// <summary>
    /// BossClick.ui_move negates this sign each time it starts the tween and uses it as the
    /// button's x scale. It starts at -1.
    /// </summary>
    public int isClick = -1;
    public void SetgetWorldBossInfo(ISFSObject result)
    {
        boss.bossId = result.GetInt("bossId");
        boss.bossName = result.GetUtfString("bossName");
        boss.state = result.GetInt("state");
        boss.hitPoint = result.GetLong("hitPoint");
        boss.baseHitPoint = result.GetLong("baseHitPoint");//基础HP
        boss.myDamage = result.GetLong("myDamage");
        boss.challageCooldownLeaveTime = result.GetInt("challageCooldownLeaveTime");
        boss.autoChallageCostGold = result.GetInt("autoChallageCostGold");
        // A new Addittional object is made on every info response, replacing the previous inspire
        // values.
        boss.addittional = new Addittional();

        ISFSObject addittional = result.GetSFSObject("additional");
        boss.addittional.costGold = addittional.GetInt("costGold");
        boss.addittional.costJianghun = addittional.GetInt("costJianghun");
        boss.addittional.effectTips = addittional.GetUtfString("effectTips");
        boss.addittional.maxUseCount = addittional.GetInt("maxUseCount");
        boss.addittional.useCount = addittional.GetInt("useCount");

        ISFSArray hurtRankList = result.GetSFSArray("hurtRankList");
        // The array is sized to the response's entry count, and index tracks the slot being filled
        // in list order.
        boss.hurtRankList = new HurtRank[hurtRankList.Count];

        int index = 0;
        foreach (ISFSObject hurtRank in hurtRankList)
        {
            boss.hurtRankList[index].rankId = hurtRank.GetInt("rankId");
            boss.hurtRankList[index].damage = hurtRank.GetLong("damage");
            boss.hurtRankList[index].userRoleName = hurtRank.GetUtfString("userRoleName");
            index += 1;
        }
        SetBossInfo();

        // State 2 means the boss was killed, so the reward list is requested. That answer switches
        // the panel to the defeated view.
        if (boss.state == 2)
        {
            _System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossDeadRewardInfo", false);
        }

        challageCooldownLeaveTime = boss.challageCooldownLeaveTime;

        auto.text = "自动挑战(首充特权)";
        // Restores the auto-challenge mark when BossClick's toggle left the lock on.
        if (UIManager.worldboss_lock)
        {
            auto_atk.enabled = true;
        }
    }

    public void SetuseMyWorldBossAdditional(ISFSObject result)
    {
        bool isSuccess = result.GetBool("isSuccess");
        // On failure the previous inspire values and labels stay unchanged.
        if (isSuccess == false)
        {
            return;
        }

        boss.addittional.costGold = result.GetInt("costGold");
        boss.addittional.costJianghun = result.GetInt("costJianghun");
        boss.addittional.effectTips = result.GetUtfString("effectTips");
        boss.addittional.maxUseCount = result.GetInt("maxUseCount");
        boss.addittional.useCount = result.GetInt("useCount");

        SetTitle();
    }

    void Start()
    {
        coolTime.text = exmainStr[2];
        if (_System.gamedate.isShowBoss())
        {
            // When isShowBoss holds, simulates a click on b_c. What happens depends on that
            // button's GameObject name.
            b_c.OnClick();
        }
    }

    void Update()
    {
        // Checked every frame. Outside boss mode the panel lives only while Visit_UI exists; in
        // boss mode it lives only while Main_UI exists.
        if(!_System.gamedate.isShowBoss() && (UISystemManager.uiManager.transform.FindChild("Visit_UI")) == null)
        {
            Destroy(transform.gameObject);
        }
        else if(_System.gamedate.isShowBoss() && (UISystemManager.uiManager.transform.FindChild("Main_UI") == null))
        {
            Destroy(transform.gameObject);
        }
    }

    public void SetgetWorldBossDeadRewardInfo(ISFSObject result)
    {
        List<BossDropItem.CDropItem> l = new List<BossDropItem.CDropItem>();
        ISFSArray t = result.GetSFSArray("list");
        foreach (ISFSObject s in t)
        {
            BossDropItem.CDropItem c = new BossDropItem.CDropItem();
            c.id = s.GetInt("id");
            c.toolIndexName = s.GetUtfString("toolIndexName");
            c.type = DropItemType.boss;
            l.Add(c);
        }
        // Reuses the scene's "Boss" child, or creates it through InitBossTransfrom. It then hands
        // that child the parsed drop list before the death views are shown.
        Transform dropItems = _System.scence.transform.FindChild("Boss");
        if (dropItems == null)
        {
            dropItems = _System.scence.InitBossTransfrom();
        }
        dropItems.GetComponent<BossDropItem>().ItemList = l;
        _System.scence.BossDeath();
        BossDeath();
    }

    public void SetchallageWorldBoss(ISFSObject result) { }

    void BossDeath()
    {
        // Stops the countdown so it cannot overwrite the defeated text. Then hides the name, the
        // percentage and every child sprite of the life slider.
        StopAllCoroutines();
        coolTime.text = "已成功击败Boss";
        bossName.enabled = false;
        lifeVale.enabled = false;
        int temp = bossLife.transform.GetChildCount();
        for (int i = 0; i < temp; i++)
        {
            bossLife.transform.GetChild(i).GetComponent<UISlicedSprite>().enabled = false;
        }
        bossDeath.enabled = true;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void SetBossInfo()
    {
        // The countdown restarts only when time remains and the boss is alive. StopAllCoroutines
        // first keeps two countdown chains from running at once.
        if (boss.challageCooldownLeaveTime > 0)
        {
            if (boss.state != 2)
            {
                StopAllCoroutines();
                StartCoroutine(SetCoolTime(boss.challageCooldownLeaveTime));
            }
        }
        SetBossLife();
        SetTitle();
        SetDamage();
    }

    /// <summary>
    /// 设置冷却时间
    /// </summary>
    IEnumerator SetCoolTime(int time)
    {
        // Decrements before displaying: passing 5 shows 4, then 3, and so on. At 0 it shows
        // exmainStr[2] and ends, so passing 1 shows that text at once. Each later tick starts a
        // new coroutine after one second.
        time-=1;
        challageCooldownLeaveTime = time;
        if(boss.state == 2)
        {
            coolTime.text = time + miaoStr+exmainStr[0];
        }
        else
        {
            coolTime.text = exmainStr[1]+ time + miaoStr;
        }
        if (time <= 0)
        {
            coolTime.text = exmainStr[2];
            yield break;
        }
        yield return new WaitForSeconds(1);
        StartCoroutine(SetCoolTime(time));
    }

    public bool isGoldTip()
    {
        // True when the inspire cost in jianghun is more than the player owns. Support uses this
        // to decide whether to offer the gold box.
        if(boss.addittional.costJianghun > _System.gamedate.GetMainDate().jianghun)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置当前血量
    /// </summary>
    void SetBossLife()
    {
        // Hit points over base hit points: 2500/10000 sets the slider to 0.25 and the label to
        // "25.0%".
        bossLife.sliderValue = (float)boss.hitPoint / (float)boss.baseHitPoint;
        lifeVale.text = ((float)boss.hitPoint / (float)boss.baseHitPoint * 100).ToString("F1") + "%";
        bossName.text = boss.bossName;
    }

    /// <summary>
    /// 鼓舞
    /// </summary>
    void SetTitle()
    {
        if (boss.addittional.useCount>0)
        {
            effect.text = "(" + boss.addittional.useCount + "/" + boss.addittional.maxUseCount + "):" + boss.addittional.effectTips;
        }
        else
        {
            effect.text = exmainStr[3];
        }
        // A jianghun cost of -1 marks a gold price: the icon becomes "gold" and costGold is shown.
        // Otherwise the jianghun amount is shown and the icon is left as it was.
        if (boss.addittional.costJianghun == -1)
        {
            costIcon.spriteName = "gold";
            cost.text = boss.addittional.costGold.ToString();
        }
        else
        {
            cost.text = boss.addittional.costJianghun.ToString();
        }
    }
    /// <summary>
    /// 设置伤害排行
    /// </summary>
    void SetDamage()
    {
        // The percentage is damage over base hit points: 500 of 10000 shows "(5.0%)".
        myDamage.text = myDamageStr + boss.myDamage.ToString() + "(" + (((float)boss.myDamage / (float)boss.baseHitPoint) * 100).ToString("F1") + "%)";

        // Rows are filled by index into the children of DamageList and DamageNameList. Each needs
        // at least as many children as hurtRankList has entries.
        for (int i = 0; i < boss.hurtRankList.Length; i++)
        {
            DamageList.GetChild(i).GetComponent<UILabel>().text = (i+1) + "." + boss.hurtRankList[i].userRoleName;
            DamageNameList.GetChild(i).GetComponent<UILabel>().text = boss.hurtRankList[i].damage.ToString() + "(" + (((float)boss.hurtRankList[i].damage / (float)boss.baseHitPoint) * 100).ToString("F1") + "%)";
        }
    }

    public void SendAdditional()
    {
        // Once useCount reaches maxUseCount, only a warning is shown and no request is sent.
        if (boss.addittional.useCount >= boss.addittional.maxUseCount)
        {
            UISystemManager.uiManager.Load_Tx_Warming("鼓舞效果已满", 2);
            return;
        }

        _System.netWorld.SendQuestionScenceInfo("WorldBoss.useMyWorldBossAdditional",false);
    }
}
