/*
 * Fills the screen of one city: its name, one node per stage, star scores, the selected stage's
 * details, the attack button state and, when curfight is 8, the city's owner panel. SetCityInfo is
 * the entry point. It sets the static ChengID, which SetEnemyInfo(int), InnerCityClick and
 * DuplicateClick read, and selects a stage through SetEnemyInfo(int), which sets the static
 * ChooseID. Stages before the current one are shown at once and later ones are hidden. The current
 * stage is revealed by a coroutine with short delays, which finally moves the selection ring onto
 * it. ShowConfirmBox stores a type in m_confirmBoxType so that ConfirmBoxOk knows which request to
 * send.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class InnerCity : MonoBehaviour 
{
    [SerializeField]
    private UILabel ChengName;
    [SerializeField]
    private UILabel Name;
    [SerializeField]
    private UILabel Des;
    /// <summary>
    /// Stage nodes in order, where index i is stage i + 1. Each node needs Head, jiantou, kuang,
    /// score (with children 1, 2 and 3) and tool children, a BoxCollider and an InnerCityClick.
    /// </summary>
    [SerializeField]
    private List<Transform> enemy;
    [SerializeField]
    private Transform atk_btn;
    [SerializeField]
    private Transform con_atk_btn;
    [SerializeField]
    private Transform full_reward;

    public UISprite attack;

    public UISprite m_masterSprite;
    public UILabel m_masterLabel;
    public UISprite m_masterBg;
    public BoxCollider m_masterCollider;

    /// <summary>
    /// Static city id shared with InnerCityClick and DuplicateClick. Each SetCityInfo call
    /// overwrites it.
    /// </summary>
    public static int ChengID;
    /// <summary>
    /// 1-based number of the current stage. Stages below it count as passed, and 8 means all seven
    /// are passed.
    /// </summary>
    public int curfight;

    /// <summary>
    /// Star counts per stage index. At most three stars are drawn per stage.
    /// </summary>
    private int[] scores;

    /// <summary>
    /// Selected stage, always 1 to 7, set only by SetEnemyInfo(int).
    /// </summary>
    public static int ChooseID;

    /// <summary>
    /// Grows by one per blink. MasterBlink reduces it modulo 2 to pick a sprite.
    /// </summary>
    private int m_masterBlinkValue;
    /// <summary>
    /// -1 until ShowConfirmBox runs. Type 1 makes ConfirmBoxOk send getMasterInfo and type 2 sends
    /// attackMaster.
    /// </summary>
    private int m_confirmBoxType = -1;  

    /// <summary>
    /// Stage i + 1 is shown when curfight is above it, hidden when below, and animated when equal.
    /// Nodes beyond the table's stage count are not touched. For example, with curfight 3, stages 1
    /// and 2 are shown, stage 3 is animated and stages 4 to 7 are hidden.
    /// </summary>
    public void SetCityInfo(int _chengID, int _curfight, int[] scores, string master)
    {
        ChengID = _chengID;
        curfight = _curfight;
        List<DuplicateInfo> data = _System.dateBase.duplicate[_chengID];
        ChengName.text = data[0].dupName;
        this.scores = scores;
        for (int i = 0; i < enemy.Count; i++)
        {
            if (i < data.Count)
            {
                if (curfight > (i + 1))
                {
                    SetEnemyInfo(enemy[i], true, i);
                }
                else if (curfight < (i + 1))
                {
                    SetEnemyInfo(enemy[i], false, i);
                }
                else if (curfight == (i + 1))
                {
                    StartCoroutine(SetEqualToEnemyInfo(enemy[i], i));
                }
                Transform t = enemy[i].FindChild("Head");
                t.GetComponent<UISprite>().spriteName = data[i].pointHead;
                UISprite toolSp = enemy[i].FindChild("tool").GetComponent<UISprite>();
                // Only city 2 gets per-stage equipment icons, assigned in pairs for stages 1 to 6
                // and a single icon for stage 7.
                if (2 == _chengID)
                {
                    switch (i)
                    {
                        case 0:
                        case 1:
                            toolSp.spriteName = "icon_jia";
                            break;
                        case 2:
                        case 3:
                            toolSp.spriteName = "icon_lian";
                            break;
                        case 4:
                        case 5:
                            toolSp.spriteName = "icon_jie";
                            break;
                        case 6:
                            toolSp.spriteName = "icon_arom";
                            break;
                    }
                }
            }
        }
        // At curfight 8 every stage has been passed, so stage 7 is selected directly and the owner
        // panel appears. Otherwise the current stage is selected.
        if(curfight == 8)
        {
            SetEnemyInfo(7);
            enemy[6].GetComponent<InnerCityClick>().set_choose();
            SetMaster(master);
        }
        else
        {
            SetEnemyInfo(curfight);
        }
        UISystemManager.uiManager.set_enable(atk_btn, true, true);
        UISystemManager.uiManager.set_enable(con_atk_btn, true, true);

        // The full reward button is hidden first and shown again only when score_reward.status is
        // 0.
        close_full_reward();
        if (UISystemManager.uiManager.duplicate.score_reward.status == 0)
        {
            UISystemManager.uiManager.set_enable(full_reward, true);
        }
    }

    public void close_full_reward()
    {
        UISystemManager.uiManager.set_enable(full_reward, false);
    }

    /// <summary>
    /// Sets the visibility of every part of a stage node together. The collider follows isShow, so
    /// hidden stages cannot be clicked. The tool icon is toggled only while ChengID is below 3.
    /// </summary>
    private void SetEnemyInfo(Transform _enemy, bool isShow, int pos)
    {
        var coll = _enemy.GetComponent<BoxCollider>();
        coll.enabled = isShow;
        Transform head = _enemy.FindChild("Head");
        Transform jiantou = _enemy.FindChild("jiantou");
        Transform kuang = _enemy.FindChild("kuang");
        Transform score = _enemy.FindChild("score");
        UISprite tool = _enemy.FindChild("tool").GetComponent<UISprite>();
        List<UISprite> scoreSprite = new List<UISprite>();
        scoreSprite.Add(score.FindChild("1").GetComponent<UISprite>());
        scoreSprite.Add(score.FindChild("2").GetComponent<UISprite>());
        scoreSprite.Add(score.FindChild("3").GetComponent<UISprite>());
        if (null != head)
        {
            head.GetComponent<UISprite>().enabled = isShow;
            if (ChengID < 3)
            {
                tool.enabled = isShow;
            }
        }
        if (null != jiantou)
        {
            jiantou.GetComponent<UISprite>().enabled = isShow;
        }
        if (null != kuang)
        {
            UISprite k = kuang.GetComponent<UISprite>();
            // Resets the frame tint to white on every call.
            k.color = new Color(1.0f, 1.0f, 1.0f);
            k.enabled = isShow;
        }
        for (int i = 0; i < scoreSprite.Count; i++)
        {
            scoreSprite[i].enabled = isShow;
        }
        // Stars are set only for shown stages that have a score. The first min(score, 3) get
        // icon_star0 and the rest icon_star1. For example, score 2 gives two of the first and one
        // of the second, and a score of 0 or below gives all three the second.
        if (isShow)
        {
            if (pos < scores.Length)
            {
                int svalue = scores[pos];
                int count = 0;
                for (; count < svalue && count < 3; ++count)
                {
                    scoreSprite[count].spriteName = "icon_star0";
                }
                for (; count < 3; ++count)
                {
                    scoreSprite[count].spriteName = "icon_star1";
                }
            }
        }
    }

    /// <summary>
    /// Reveals the current stage in steps: the arrow after one delay, then the head, tool and frame
    /// after another, then the stars, and finally set_choose moves the selection ring here. Unlike
    /// the other SetEnemyInfo overload, it leaves the frame tint as it is. The stage details are
    /// already set by SetEnemyInfo(curfight) before this finishes.
    /// </summary>
    private IEnumerator SetEqualToEnemyInfo(Transform _enemy, int pos)
    {
        var coll = _enemy.GetComponent<BoxCollider>();
        coll.enabled = true;
        Transform head = _enemy.FindChild("Head");
        Transform jiantou = _enemy.FindChild("jiantou");
        Transform kuang = _enemy.FindChild("kuang");
        Transform score = _enemy.FindChild("score");
        UISprite tool = _enemy.FindChild("tool").GetComponent<UISprite>();
        List<UISprite> scoreSprite = new List<UISprite>();
        scoreSprite.Add(score.FindChild("1").GetComponent<UISprite>());
        scoreSprite.Add(score.FindChild("2").GetComponent<UISprite>());
        scoreSprite.Add(score.FindChild("3").GetComponent<UISprite>());
		// Each step waits 0.2 s, and stage 1 uses no delay. Without an arrow child, only the
		// second wait runs.
		float time = 0.2f;
		if (1 == curfight)
		{
			time = 0.0f;
		}
		if (null != jiantou)
        {
			yield return new WaitForSeconds(time);
            jiantou.GetComponent<UISprite>().enabled = true;
        }
		yield return new WaitForSeconds(time);
        if (null != head)
        {
            head.GetComponent<UISprite>().enabled = true;
            if (ChengID < 3)
            {
                tool.enabled = true;
            }
        }
        if (null != kuang)
        {
            UISprite k = kuang.GetComponent<UISprite>();
            k.enabled = true;
        }

        if (pos < scores.Length)
        {
            int svalue = scores[pos];
            int count = 0;
            for (; count < svalue && count < 3; ++count)
            {
                scoreSprite[count].spriteName = "icon_star0";
            }
            for (; count < 3; ++count)
            {
                scoreSprite[count].spriteName = "icon_star1";
            }
        }
        _enemy.GetComponent<InnerCityClick>().set_choose();
    }

    /// <summary>
    /// 设置选中的关卡
    /// </summary>
    /// <param name="_enemyId">敌人ID</param>
    public void SetEnemyInfo(int _enemyId)
    {
        // Ids outside 1 to 7 fall back to 7, so the table lookups stay at index 0 to 6. For
        // example, 8 or 0 both select stage 7.
        if (_enemyId < 1 || _enemyId > 7)
            _enemyId = 7;
        ChooseID = _enemyId;
        List<DuplicateInfo> pointinfo = _System.dateBase.duplicate[ChengID];
        // Stores the chosen stage's head sprite name on UISystemManager, then fills the name and
        // description labels.
        UISystemManager.uiManager.enemy_head = pointinfo[_enemyId - 1].pointHead;
        Name.text = pointinfo[_enemyId - 1].pointName;
        Des.text = pointinfo[_enemyId - 1].pointDes;
        SetAttackType(_enemyId);
    }

    /// <summary>
    /// 设置攻击按钮状态
    /// </summary>
    /// <param name="_curfight">敌人ID</param>
    private void SetAttackType(int _curfight)
    {
        // Stages up to curfight get the active button sprite. Later stages get the other sprite,
        // and the collider on the sprite's parent is turned off.
        if (_curfight <= curfight)
        {
            attack.spriteName = "btn_yellow0";
        }
        else 
        {
            attack.spriteName = "btn_yellow1";
            attack.transform.parent.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// Hides the hero dungeon and hero quest entries of the Duplicate view while this city screen
    /// exists. DuplicateClick.ClickBack shows them again.
    /// </summary>
    void Awake()
    {
        UISystemManager.uiManager.duplicate.ShowHeroDungeonsEntry(false);
        UISystemManager.uiManager.duplicate.ShowHeroQuestEntry(false);
    }

    /// <summary>
    /// Turns on the owner panel. A null or empty name shows the no-owner sprite and a prompt, and
    /// starts blinking the background. Otherwise it shows the owner sprite and the name.
    /// </summary>
    public void SetMaster(string name)
    {
        m_masterSprite.enabled = true;
        m_masterBg.enabled = true;
        m_masterCollider.enabled = true;
        if (null == name || string.Empty == name)
        {
            m_masterSprite.spriteName = "icon_no_master";
            m_masterLabel.text = "（点击占领空城）";
            StartCoroutine(MasterBlink());
        }
        else
        {
            m_masterSprite.spriteName = "icon_in_master";
            m_masterLabel.text = name;
        }
    }

    /// <summary>
    /// Alternates the background between two sprites every 0.3 s by starting a new copy of itself.
    /// The modulo keeps the index at 0 or 1. It runs until Unity stops this object's coroutines.
    /// </summary>
    private IEnumerator MasterBlink()
    {
        m_masterBlinkValue = m_masterBlinkValue % 2;
        string[] blinkSprite = new string[]{"btn_master0",
                                            "btn_master1"};
        m_masterBg.spriteName = blinkSprite[m_masterBlinkValue];
        yield return new WaitForSeconds(0.3f);
        m_masterBlinkValue++;
        StartCoroutine(MasterBlink());
    }

    public void OpenMasterInfo()
    {
        UIManager.CreateAssestUnique("UI/Duplicate/MasterInfo", string.Empty, transform);
    }

    /// <summary>
    /// type 1 picks the second prompt text, and any other value picks the first. The type is kept
    /// for ConfirmBoxOk.
    /// </summary>
    public void ShowConfirmBox(int type)
    {
        m_confirmBoxType = type;
        Transform box = UIManager.CreateAssestUnique("UI/Duplicate/MasterConfirmBox", string.Empty, transform);
        string tips = "你已镇守了其他城池，是否放弃原城池进行本次挑战？";
        if (1 == type)
            tips = "你已镇守了其他城池，是否放弃原城池进行本次占领？";
        box.FindChild("tips_1").GetComponent<UILabel>().text = tips;
        UISystemManager.uiManager.setlayer(box, GameLayer.Tip);

    }

    /// <summary>
    /// Type 1 asks the server for owner info with giveupOwn set. Type 2 removes the shown role
    /// model, turns off the battle camera, shows loading and sends attackMaster with giveupOwn.
    /// Both use Duplicate.ClickChengID, and any other type sends nothing.
    /// </summary>
    public void ConfirmBoxOk()
    {
        if (1 == m_confirmBoxType)
        {
            SFSObject dataObj = new SFSObject();
            dataObj.PutInt("mainId", Duplicate.ClickChengID);
            dataObj.PutBool("giveupOwn", true);
            _System.netWorld.Sendqestion("Dungeons.getMasterInfo", dataObj);
        }
        else if(2 == m_confirmBoxType)
        {
            _System.battle.showRole.DestroyShoeRoleMod();
            _System.Instance.SetBattleCamera(false);
            UISystemManager.uiManager.jump_ui = "fuben";
            UISystemManager.uiManager.GetLoadUI(UISystemManager.uiManager.transform, "Loading_atk");
            SFSObject dataObj = new SFSObject();
            dataObj.PutInt("mainId", Duplicate.ClickChengID);
            dataObj.PutBool("giveupOwn", true);
            _System.netWorld.Sendqestion("Dungeons.attackMaster", dataObj);
        }

    }

}
