/*
 * Shows a caravan that is already out: its name, reserve with bonus, reward list, up to
 * MAX_FRIEND_COUNT friend slots and a countdown. It also controls the Get_btn that claims the
 * reward. ShangduiUI calls SetInfo to copy the data, then UpdateData to redraw. UpdateData
 * restarts a once-per-second countdown coroutine, which re-enables the button when the time
 * reaches zero. The public string fields are child and sprite names, so editing them in the
 * inspector changes which children are looked up.
 */
using UnityEngine;
using System.Collections;

public class SendingUI : MonoBehaviour
{
    public string CARAVAN_NAME = "Caravan_name";
    public string PROFIT = "Profit";
    public string REWARD = "Reward";
    public string TIME = "Time";
    public string GET_BTN = "Get_btn";
    public string GET_BTN_SPRITE = "btn_yellow0";
    public string GET_BTN_SPRITE_UN = "btn_grey";
    
    public string FRIEND_PRE = "Friend_";
    public string FRIEND_NAME = "Name";
    public string FRIEND_PROFIT = "Profit";
    public string FRIEND_PLUS = "Plus";
    public string FRIEND_YINBI = "Sprite (yingbi)";
    string m_caravanName;
    int m_caravanType;
    int m_profit;
    /// <summary>
    /// Seconds remaining; time_go lowers it by one per tick.
    /// </summary>
    int m_leftTime;
    System.Collections.ArrayList m_friendList;
    int m_increaseEach;
    System.Collections.ArrayList m_rewardList;
    
    void Start()
    {
    
    }
    
    void Update()
    {
    
    }
    
    public void SetInfo(ShangduiUI.ShangduiInfo info)
    {
        m_caravanName = info.caravanName;
        m_caravanType = info.caravanType;
        // The bonus is folded in here, so UpdateData shows the total: profit 1000 with failedAdd
        // 0.2 gives 1000 * 1.2 = 1200, truncated by the int cast.
        m_profit = (int)(info.profit * (1 + info.failedAdd));
        m_leftTime = info.leftTime;
        // The same ArrayList objects as info are kept, and ShangduiUI clears and refills those
        // lists, so a later server update changes what a redraw shows here.
        m_friendList = info.friendList;
        m_increaseEach = info.increaseEach;
        m_rewardList = info.rewardList;
    }
    
    public void UpdateData()
    {
		// caravanType is treated as 1-based, matching SelectUI's m_type, so type 1 takes the first
		// colour.
		var colour_name=_System.pubElemt.GetCol()[0+(m_caravanType - 1)];

        //名称
        transform.FindChild(CARAVAN_NAME).GetComponent<UILabel>().text = (colour_name + m_caravanName);
        
        //储备金
        transform.FindChild(PROFIT).GetComponent<UILabel>().text = (m_profit.ToString());
        
        if(m_rewardList.Count > 0)
        {
            string str = string.Empty;
            // Each reward gets a colour tag and two trailing spaces, giving one line such as "A x1
            // B x2  ".
            foreach(ShangduiUI.rewardInfo info in m_rewardList)
            {
                str += ("[00CC00]" + info.name + "x" + info.count + "  ");
            }
            
            transform.FindChild(REWARD).GetComponent<UILabel>().text = (str);
        }
        else 
        {
            transform.FindChild(REWARD).GetComponent<UILabel>().text = string.Empty;
        }
        
        // count carries over from the first loop into the second: with 2 friends, Friend_1 and
        // Friend_2 are filled, and Friend_3 and Friend_4 are hidden.
        int count = 0;
        for(;count < m_friendList.Count; count ++)
        {
            var tran = transform.FindChild(FRIEND_PRE + (count + 1));
            var friend = (ShangduiUI.friendInfo)m_friendList[count];
            
            tran.FindChild(FRIEND_NAME).GetComponent<UILabel>().enabled = true;
            tran.FindChild(FRIEND_NAME).GetComponent<UILabel>().text = friend.name;
            
            tran.FindChild(FRIEND_PROFIT).GetComponent<UILabel>().enabled = true;
            // Every friend row shows the same increaseEach value, not a per-friend amount.
            tran.FindChild(FRIEND_PROFIT).GetComponent<UILabel>().text = m_increaseEach.ToString();
            
            tran.FindChild(FRIEND_YINBI).GetComponent<UISprite>().enabled = true;
            tran.FindChild(FRIEND_PLUS).GetComponent<UILabel>().enabled = true;

            tran.FindChild("Head").FindChild("Head").GetComponent<UISprite>().enabled = true;
            tran.FindChild("Head").FindChild("Head").GetComponent<UISprite>().spriteName = _System.pubElemt.GetHeadName(friend.head);
        }
        for(;count < ShangduiUI.MAX_FRIEND_COUNT; count ++)
        {
            var tran = transform.FindChild(FRIEND_PRE + (count + 1));
            
            tran.FindChild(FRIEND_NAME).GetComponent<UILabel>().enabled = false;
            
            tran.FindChild(FRIEND_PROFIT).GetComponent<UILabel>().enabled = false;

            tran.FindChild(FRIEND_YINBI).GetComponent<UISprite>().enabled = false;
            tran.FindChild(FRIEND_PLUS).GetComponent<UILabel>().enabled = false;

            tran.FindChild("Head").FindChild("Head").GetComponent<UISprite>().enabled = false;

        }    

        // Stops any running countdown first, so repeated UpdateData calls never leave two chains
        // that would each lower m_leftTime every second.
        StopAllCoroutines();
        // While time remains, the claim button is greyed and unclickable until time_go enables it
        // at zero.
        if(m_leftTime > 0)
        {
            transform.FindChild(GET_BTN).GetComponent<UIImageButton>().enabled = false; 
            transform.FindChild(GET_BTN).GetComponent<BoxCollider>().enabled = false; 
            transform.FindChild(GET_BTN).FindChild("Background").GetComponent<UISlicedSprite>().spriteName = (GET_BTN_SPRITE_UN);
            StartCoroutine(time_go());
        }
        else
        {
            transform.FindChild(TIME).GetComponent<UILabel>().text = "已完成";
            transform.FindChild(GET_BTN).GetComponent<UIImageButton>().enabled = true;
            transform.FindChild(GET_BTN).GetComponent<BoxCollider>().enabled = true;
            transform.FindChild(GET_BTN).FindChild("Background").GetComponent<UISlicedSprite>().spriteName = (GET_BTN_SPRITE);
        }
    }
    
    public IEnumerator time_go()
    {
        // Decrements before drawing, so the first shown value is one below what the server sent.
        // Example: 3725 becomes 3724, giving hour 1, minute (3724 - 3600) / 60 = 2, second 124 -
        // 120 = 4, shown as "1:02:04".
        m_leftTime --;
        int hour = m_leftTime / 3600;
        int minute = (m_leftTime - hour * 3600) / 60;
        int second = m_leftTime - hour * 3600 - minute * 60;
        transform.FindChild(TIME).GetComponent<UILabel>().text = (string.Format("{0}:{1:D2}:{2:D2}", hour, minute, second));
        if (m_leftTime == 0) {
            transform.FindChild(TIME).GetComponent<UILabel>().text = ("已完成");
            transform.FindChild(GET_BTN).GetComponent<UIImageButton>().enabled = true; 
            transform.FindChild(GET_BTN).GetComponent<BoxCollider>().enabled = true; 
            transform.FindChild(GET_BTN).FindChild("Background").GetComponent<UISlicedSprite>().spriteName = (GET_BTN_SPRITE);
        }        
        // Instead of looping, each tick waits one second and then starts a fresh coroutine; the
        // chain ends once m_leftTime is no longer positive.
        yield return new WaitForSeconds(1);
        if(m_leftTime > 0)
        {
            StartCoroutine(time_go());
        }
    }
    
    public void ShowGetRewardTips(string msg)
    {
        

    }
    
    public void OnTipsDialgConfirmEvent()
    {		
        // Asks the server for the caravan page again; the reply is expected to flow back through
        // ShangduiUI.SetInfoFromSfs.
        _System.netWorld.SendQuestionScenceInfo("Relay.showCaravan", false);
    }
}
