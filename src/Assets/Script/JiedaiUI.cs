/*
 * Fills a list panel from a server reply about friends' caravans and sends a receive request when
 * an entry's button is clicked. SetInfoFromSfs copies each SFS entry into a RecvInfo kept in
 * m_caravanList, then UpdateShowData clears the list node and instantiates one prefab per entry.
 * ClickRecvButton recovers the entry from the clicked item's name and stores its index in
 * m_curSelect, which ShowRecvTips later reads. The list index is the shared key: item names, the
 * button handler and the tips all address m_caravanList by it.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Sfs2X.Entities;

public class JiedaiUI : MonoBehaviour {

    /// <summary>
    /// One caravan entry from the server; each field comes from the key of the same name, except
    /// reward (from rewardName) and addProfit (from increaseEach).
    /// </summary>
    public class RecvInfo
    {
        public int caravanType;
        public string caravanName;
        public int userRoleId;
        public int myProfit;
        public int profit;
        public int addProfit;
        public int rewardCount;
        public string reward;
        public string userRoleName;
        public int userHead;
        public int leftCount;
        public bool isReceived;
    }

    #region components
    public string ITEM_PATH = "UI/YZ/Friend_item";
    public string RECV_TIMES = "Recv_Times";
    public string LIST = "List";
    public string CARAVAN_NAME = "Caravan_Name";
    public string FRIEND_NAME = "Friend_Name";
    public string HEAD_FRIEND = "Head_Friend";
    public string HEAD_ME = "Head_Me";
    public string MY_PROFIT = "MyProfit";
    public string PROFTI = "Profit";
    public string PROFIT_LABEL = "Profit(Label)";
    public string RECV_BTN = "Recv_Btn";
    public string REWARD = "Reward";
    public string SPRITE_FRIEND_CASE = "Sprite (Friend_case)";
    public string SPRITE_RECEIVING = "Sprite (receiving)";
    private string can_get = "can_get";
    #endregion


    #region private member
    private const string ITEM_PRE = "item";
    /// <summary>
    /// Holds RecvInfo objects in server order; an entry's position here is the number appended to
    /// its item's name.
    /// </summary>
    private ArrayList m_caravanList = new ArrayList();
    private int m_usedCount;
    private int m_maxCount;
    #endregion

    /// <summary>
    /// Index into m_caravanList of the entry whose receive button was last clicked; it stays 0
    /// until the first click.
    /// </summary>
    private int m_curSelect;
    //初始数据
    public void SetInfoFromSfs(ISFSObject result)
    {
        m_usedCount = result.GetInt("usedCount");
        m_maxCount = result.GetInt("maxCount");
        // If the reply has no caravanList, the old entries are kept and only the counters change
        // before the redraw.
        ISFSArray list = result.GetSFSArray("caravanList");
        if (list != null)
        {
            m_caravanList.Clear();
            foreach (ISFSObject item in list)
            {
                RecvInfo info = new RecvInfo();
                info.caravanType = item.GetInt("caravanType");
                info.caravanName = item.GetUtfString("caravanName");
                info.userRoleId = item.GetInt("userRoleId");
                info.myProfit = item.GetInt("myProfit");
                info.profit = item.GetInt("profit");
                info.userRoleName = item.GetUtfString("userRoleName");
                // userHead arrives as a string and is parsed with Convert.ToInt32, which throws on
                // non-numeric text and returns 0 for null.
                info.userHead = System.Convert.ToInt32(item.GetUtfString("userHead"));
                info.leftCount = item.GetInt("leftCount");
                info.reward = item.GetUtfString("rewardName");
                info.rewardCount = item.GetInt("rewardCount");
                info.isReceived = item.GetBool("isReceived");
                info.addProfit = item.GetInt("increaseEach");
                m_caravanList.Add(info);
            }
        }
        UpdateShowData();
    }
    
    //更新UI属性
    public void UpdateShowData()
    {
        // Shows used against maximum, e.g. 3 used of 5 gives "3/5".
        transform.FindChild(RECV_TIMES).GetComponent<UILabel>().text = m_usedCount + "/" + m_maxCount;
        GameObject o = Resources.Load(ITEM_PATH) as GameObject;
        Transform tran = this.transform.FindChild(LIST);
        DeleteChild(tran);
        // Two passes over the same list: received entries are created first, then the rest, so
        // received ones sit at the top of the grid while each item keeps its original list index
        // in its name.
        for(int i=0; i<m_caravanList.Count; ++i)
        {
            RecvInfo info = m_caravanList[i] as RecvInfo;
            if (info.isReceived)
            {
                CreateChildItem(i, info, o, tran);
            }
        }

        for (int i = 0; i < m_caravanList.Count; ++i)
        {
            RecvInfo info = m_caravanList[i] as RecvInfo;
            if (!info.isReceived)
            {
                CreateChildItem(i, info, o, tran);
            }
        }
        // Makes the grid lay out the new children again, since every item was placed at local
        // position zero.
        transform.FindChild(LIST).GetComponent<UIGrid>().repositionNow = true;
    }


    //创建每个item
    void CreateChildItem(int pos, RecvInfo itemInfo, GameObject o, Transform parent)
    {
        GameObject oFC = Instantiate(o) as GameObject;
        // The name encodes the list index, e.g. entry 3 becomes "item3"; ClickRecvButton parses it
        // back, so this prefix and format must stay in step.
        oFC.name = ITEM_PRE + pos;
        Transform t = oFC.transform;
        t.parent = parent;
        t.localScale = Vector3.one;
        t.localPosition = Vector3.zero;
        string[] caravans = _System.pubElemt.GetCol();
        //设置名字
        string name = caravans[0 + (itemInfo.caravanType - 1)];
        t.FindChild(CARAVAN_NAME).GetComponent<UILabel>().text = name + itemInfo.caravanName;

        t.FindChild(PROFTI).GetComponent<UILabel>().text = itemInfo.profit.ToString();
        t.FindChild(MY_PROFIT).GetComponent<UILabel>().text = itemInfo.myProfit.ToString();
        t.FindChild(FRIEND_NAME).GetComponent<UILabel>().text = "[C4730A]" + itemInfo.userRoleName;

        t.FindChild("Head_Friend").FindChild("Head").GetComponent<UISprite>().spriteName = _System.pubElemt.GetHeadName(itemInfo.userHead);
        // Reward text is name, "x", count; with a count of zero or less the label is blanked.
        if (itemInfo.rewardCount > 0)
        {
            t.FindChild(REWARD).GetComponent<UILabel>().text = itemInfo.reward + "x" + itemInfo.rewardCount;
        }
        else
        {
            t.FindChild(REWARD).GetComponent<UILabel>().text = string.Empty;
        }
        // A received entry shows the receiving sprite and hides the button's background, label and
        // collider, so it cannot be clicked again; an unreceived entry shows the reverse.
        t.FindChild(SPRITE_RECEIVING).GetComponent<UISprite>().enabled = itemInfo.isReceived;
        t.FindChild(RECV_BTN).FindChild("Background").GetComponent<UISlicedSprite>().enabled = !itemInfo.isReceived;
        t.FindChild(RECV_BTN).FindChild("Label").GetComponent<UILabel>().enabled = !itemInfo.isReceived;
        t.FindChild(RECV_BTN).GetComponent<BoxCollider>().enabled = !itemInfo.isReceived;

        UILabel label = t.FindChild(can_get).GetComponent<UILabel>();
        if (itemInfo.isReceived)
        {
            label.text = "[6c6c6c]您已获";
        }
        else
        {
            label.text = "[6c6c6c]您可获";
        }
    }

	// Use this for initialization
	void Start () {
	    
	}

    public void ClickRecvButton(Transform tran)
    {
        Transform parent = tran.parent;
        // Recovers the list index from the parent item's name: "item3" minus the four-character
        // prefix gives 3, which indexes m_caravanList wherever the item sits in the grid.
        int pos = System.Convert.ToInt32(parent.name.Substring(ITEM_PRE.Length));
        RecvInfo info = m_caravanList[pos] as RecvInfo;
        SFSObject o = new SFSObject();
        o.PutInt("friendId", info.userRoleId);
        // Only the friend's role id is sent; the index stays in m_curSelect for ShowRecvTips.
        _System.netWorld.Sendqestion("Relay.receiveFriend", o, false);
        m_curSelect = pos;
    }

    public void ShowRecvTips()
    {
        int i = m_curSelect;
        RecvInfo info = m_caravanList[i] as RecvInfo;
        string tips = "谢谢您的接待！" + "\n" + "好友商队利润 [00CC00]+" + info.addProfit + "\n" + "接待奖励[00CC00]+" + info.myProfit;
        UISystemManager.uiManager.MessageBox(transform, tips);
    }

    /// <summary>
    /// 销毁子节点
    /// </summary>
    /// <param name="tran"></param>
    void DeleteChild(Transform tran)
    {
       // Destroys each current child of the list node through the UI manager before new items are
       // added.
       for (int i = 0; i < tran.childCount; i++)
       {
           Transform t = tran.GetChild(i);
           if (t)
           {
               UISystemManager.uiManager.DestroyResources(t.gameObject);
           }
       }
    }
}
