/*
 * Runs the treasure-hunt window. set_startinfo fills the reward slots, the three draw prices and
 * the free-draw count from the server's start info. xunbao_case then draws for free or shows a
 * gold confirmation, and xunbao sends the draw request. set_xunbao_info handles a draw result: it
 * refreshes money and prices and puts the rewards in front of a growing log. The final-reward
 * number is drawn digit by digit with sprites, and num_change schedules a fresh
 * XunBao.getFinalReward request five seconds after each call. A guide coroutine points new players
 * at the single-draw button.
 */
using UnityEngine;
using System.Collections;

public class XBManager : MonoBehaviour
{
    public UILabel cost_1;
    public UILabel cost_12;
    public UILabel cost_50;
    public int cost1;
    public int cost12;
    public int cost50;
    /// <summary>
    /// Last final-reward value drawn; num_change only redraws when a new value differs.
    /// </summary>
    private int save_num=0;
    public int time_save=0;

    public UILabel xunbao_info;

    
    /// <summary>
    /// Accumulated draw log, with the newest result first.
    /// </summary>
    private string xunbao_tx;
    private Vector3 pos= new Vector3();
    /// <summary>
    /// Lines added to the log so far, never reset here; above 13 the label's collider is enlarged.
    /// </summary>
    private int line_height=0;
    /// <summary>
    /// Draw type 1, 2 or 3 (1, 12 or 50 draws), read by xunbao and by the confirmation dialog.
    /// </summary>
    public int xunbao_type = 0;
    /// <summary>
    /// True when the server says not to ask, or after the player ticks the don't-warn box.
    /// </summary>
    public bool dontwarm = false;
    
    public long _yuanbao;
    public int free_cost_time;


    [SerializeField]
    private UILabel gold;
    [SerializeField]
    private UILabel assets;
    [SerializeField]
    private UILabel jianghun;
    [SerializeField]
    private UILabel reputation;


    /// <summary>
    /// Starting position and clip range of the reward panel, restored after each draw to scroll the
    /// log back to its top.
    /// </summary>
    private Vector3 save_pos = new Vector3();
    private Vector4 save_pos2 = new Vector4();

    void Awake()
    {
        pos = xunbao_info.transform.localPosition;
        // Needs a child named reward that carries a UIPanel.
        Transform t = transform.FindChild("reward");
        save_pos = t.localPosition;
        save_pos2 = t.GetComponent<UIPanel>().clipRange;
        Setmoney();
		
    }
    /// <summary>
    /// 设置主界面的信息关于金钱的地方
    /// </summary>
    public void Setmoney()
    {
        CMainData mdate = _System.gamedate.GetMainDate();
        _System.gamedate.SetMoney(assets, mdate.assets);
        _System.gamedate.SetMoney(gold, mdate.gold);
        _System.gamedate.SetMoney(reputation, mdate.reputation);
        _System.gamedate.SetMoney(jianghun, mdate.jianghun);
        _yuanbao = mdate.gold;
    }
    /// <summary>
    /// Guide step: becomes 0 once the arrow is placed, so it is placed only once.
    /// </summary>
    int setps = -1;

    public void set_startinfo(Sfs2X.Entities.Data.ISFSObject result)
    {
        num_change(result.GetInt("finalReward"));
        Sfs2X.Entities.Data.ISFSArray rewardlist = result.GetSFSArray("rewardList");
        // The server sends ask, and dontwarm is its inverse.
        dontwarm = !result.GetBool("ask");
        int count = rewardlist.Count;
        // Rewards fill children reward_1, reward_2, … in order, so the list must not be longer
        // than the slots.
        for (int i = 0; i < count; i++)
        {
            Transform red = transform.FindChild("reward_" + (i + 1));

            Sfs2X.Entities.Data.ISFSObject o = rewardlist.GetSFSObject(i);
            Tools tool = _System.dateBase.toolinfo[o.GetUtfString("toolIndexName")];
            
            UISprite logo = red.FindChild("logo").GetComponent<UISprite>();

            logo.spriteName = tool.tu_name;
            logo.enabled = true;

            red.FindChild("name").GetComponent<UILabel>().text = o.GetUtfString("toolName");
        }

        // Prices come from the xunbaoType object under keys "1", "2" and "3", matching draw types
        // 1 to 3.
        Sfs2X.Entities.Data.ISFSObject r = result.GetSFSObject("xunbaoType");
        cost1 = r.GetSFSObject("1").GetInt("cost");
        cost12 = r.GetSFSObject("2").GetInt("cost");
        cost50 = r.GetSFSObject("3").GetInt("cost");

        int temp = result.GetInt("freeCount");
        free_cost_time = temp;
        // With free draws left, the single-draw button shows the free count instead of its price.
        if (temp > 0)
        {
            set_free_count(temp);
        }
        else
        {
            cost_1.text = "【" + cost1 + "元宝】";
        }
        
        cost_12.text = "【" + cost12 + "元宝】";
        cost_50.text = "【" + cost50 + "元宝】";
        
    }

    public void set_free_count(int times)
    {
        // Zero or fewer free draws leaves the text as it is.
        if (times < 1)
        {
            return;
        }
        cost_1.text = "[00CC00]今天免费" + times + "次";
    }

    private void set_finalreward(int num)
    {
        // Finds the digit count and the place value of the leading digit; e.g. 3052 gives type 4
        // and danwei 1000. 0 gives one digit, while a negative number keeps type 0 and shows no
        // digits.
        int type = 0;
        int danwei = 10000;
        if (num/10000>0)
        {
            type = 5;
        }
        else if (num/1000>0)
        {
            type = 4;
            danwei = 1000;
        }
        else if (num / 100 > 0)
        {
            type = 3;
            danwei = 100;
        }
        else if (num / 10 > 0)
        {
            type = 2;
            danwei = 10;
        }
        else if (num / 1 > 0)
        {
            type = 1;
            danwei = 1;
        }
        else if (num == 0)
        {
            type = 1;
            danwei = 1;
        }

        clear_num();
        set_num(num, type, danwei);


    }
    private void set_num(int num, int type, int danwei)
    {
       
            Transform final = transform.FindChild("final_rewarl");
        // Counts type down to 1, writing the leading digit into the highest slot. For 305 (type 3,
        // danwei 100): num3 gets num_3, num2 gets num_0, num1 gets num_5.
        for (int i = 0; i < type; type--)
        {
            
            
            final.FindChild("num" + type).GetComponent<UISprite>().enabled = true;
            final.FindChild("num" + type).GetComponent<UISprite>().spriteName = "num_" + (num / danwei);
            
            num %= danwei;
            danwei /= 10;
        }
        
    }
    private void clear_num()
    {
        Transform final = transform.FindChild("final_rewarl");
        // Hides slots num1 to num5 so a shorter number leaves no old digits showing.
        for (int i = 1; i < 6; i++)
        {
            final.FindChild("num"+i).GetComponent<UISprite>().enabled = false;
        }
    }

    public void num_change(int num)
    {
        if (num != save_num)
        {
            save_num = num;
            set_finalreward(save_num);
        }

        // Each call schedules one request five seconds later, even when the value did not change.
        StartCoroutine(num_plus());
    }

    public IEnumerator num_plus()
    {
        yield return new WaitForSeconds(5);
        _System.netWorld.SendQuestionScenceInfo("XunBao.getFinalReward");
    }




    public void set_xunbao_info(Sfs2X.Entities.Data.ISFSObject result)
    {
        Setmoney();
        UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_xb");
        string jl = "[FFCC66]";//奖励
        string bs = "[ffebcd]";//白色
        // Stored directly and redrawn below without the change check that num_change uses.
        save_num= result.GetInt("finalReward");

        int temp = result.GetInt("freeCount");
        free_cost_time = temp;

        if (temp > 0)
        {
            set_free_count(temp);
        }
        else
        {
            cost_1.text = "【" + cost1 + "元宝】";
        }

        set_finalreward(save_num);
        
        string info=string.Empty;
        info += jl+ result.GetUtfString("xunbaoType")+":\n"+bs;
       
        line_height++;

        Sfs2X.Entities.Data.ISFSArray reward =result.GetSFSArray("rewardList");
        int count = reward.Count;
        for (int i = 0; i < count; i++)
        { 
            Sfs2X.Entities.Data.ISFSObject reward_list = reward.GetSFSObject(i);
            // Level 1 becomes colour 2 and level 0 colour 1. The order matters: checking 0 first
            // would turn 0 into 1 and then into 2. Other levels pass through unchanged.
            int type = reward_list.GetInt("level");
            if (type==1)
            {
                type = 2;
            }

            if (type==0)
            {
                type = 1;
            }
            string jl_color = _System.pubElemt.GetQuali_Color(type);
            
            info += jl_color + reward_list.GetUtfString("toolName") + bs + "X" + reward_list.GetInt("toolCount") + "\n" ;
            line_height++;
        }
        // New text goes in front of the old log.
        xunbao_tx = info + xunbao_tx;
        xunbao_info.text = xunbao_tx;

        BoxCollider Bd = xunbao_info.gameObject.GetComponent<BoxCollider>();
        // After more than 13 lines, the collider takes the label's height, with its centre shifted
        // down half that height so its top stays at the label's top.
        if (line_height > 13)
        {
            Bd.size = new Vector3(9, xunbao_info.relativeSize.y, 1);
            Bd.center = new Vector3(4, -xunbao_info.relativeSize.y / 2, 0);
        }
        // Restores the saved panel offset and clip range so the newest entries are in view.
        xunbao_info.transform.parent.localPosition = save_pos;
        xunbao_info.transform.parent.GetComponent<UIPanel>().clipRange = save_pos2;
     
        
    }

    public void xunbao_case(int type)
    {
        xunbao_type = type;
        // Free draws are read from the UI manager's xunbaoUI and apply only to type 1; such a draw
        // is sent without confirmation.
        if (type == 1 && UISystemManager.uiManager.xunbaoUI.free_cost_time > 0)
        {
            xunbao();
        }
        else
        {
            int cost = 0;
            int times = 0;
            // Types outside 1–3 leave cost and times at 0.
            switch (type)
            {
                case 1:
                    cost = cost1;
                    times = 1;
                    break;
                case 2:
                    cost = cost12;
                    times = 12;
                    break;
                case 3:
                    cost = cost50;
                    times = 50;
                    break;
            }
            UISystemManager.uiManager.GoldUseMessageBox(transform, "xunbao", cost, "xunbao", "你确定花费", "元宝寻宝" + times + "次", 40);
        }
    }
    private void xunbao()
    {
        // Only types 1 to 3 are sent.
        if (xunbao_type == 0 || xunbao_type > 3)
            return;
        Sfs2X.Entities.Data.SFSObject sfso = new Sfs2X.Entities.Data.SFSObject();
        sfso.PutInt("type", xunbao_type);
        _System.netWorld.Sendqestion("XunBao.xunbao", sfso);
        
    }
    void Start()
    {
        StartCoroutine(SetWeakGuide());
    }
    /// <summary>
    /// 新手引
    /// </summary>
    public IEnumerator SetWeakGuide()
    {
        // Runs only while the weak guide is active and the player is new.
        if (!WeakGuide.isWeakGuide || !GameDate.isNewPlay)
            yield break;
        yield return new WaitForSeconds(0.5f);
        Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
        WeakGuide ww = weak_.GetComponent<WeakGuide>();
        eWeakGuideType mm = WeakGuide.weakType;

        switch (mm)
        {
            case eWeakGuideType.eWeak_10:
                // setps stops the arrow from being placed again on later passes.
                if (setps != 0)
                {
                    ww.SetArrow(transform.FindChild("find_1").position, ww.strDes[20], eArrowType.left);
                    setps = 0;
                }
                break;

            default:
                yield break;
                
        }

        // Polls again every half second while the guide type stays eWeak_10; any other type ends
        // the loop.
        StartCoroutine(SetWeakGuide());
    }
}
