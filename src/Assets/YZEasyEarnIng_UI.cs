/*
 * Runs the money-earning screen while an event is active: one auction panel and a list of market
 * goods. SetDataFromSfs fills both from the server page object, and the OnResponse handlers keep
 * them current. Each countdown is a coroutine that draws a label, waits one second, lowers a field
 * and restarts itself by name. Calling StopCoroutine and then StartCoroutine with the same name
 * resets that countdown. Market rows are named ITEM_PREP plus their list index, which the buy and
 * sell clicks parse back. m_marketIdPosMap turns server item ids in responses into that index.
 */
using Sfs2X.Entities.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class YZEasyEarnIng_UI : MonoBehaviour
{
    public UILabel m_labelMarketRefreshTime;    //刷新时间文本
    public UISprite m_spriteAuctionIcon;        //拍卖物图标
    public UILabel m_labelAuctionName;          //拍卖物名称
    public UILabel m_labelAuctionLeaveTime;     //拍卖倒计时
    public UILabel m_labelAuctionPrice;         //拍卖价格
    public UILabel m_labelAuctionBidPercent;    //拍卖加价百分比
    public UISprite m_spriteAuctionTipsIcon;    //拍卖提示图标
    public UILabel m_labelAuctionTipsText;      //拍卖提示文字
    public Transform m_tranMarketList;          //物产列表根节点
    public UILabel m_labelGetBackLink;          //拍卖取回超链接
    public UILabel m_labelGetBackLinkLine;      //拍卖取回超链接下划线
    public BoxCollider m_colGetBackLink;        //拍卖取回超链接碰撞体
    public UILabel m_labelBidCdTime;            //出价倒计时

    /// <summary>
    /// One market row: server values plus the instantiated row node. When count reaches maxStroage
    /// the storage text turns red and buying is refused.
    /// </summary>
    public class MarketItemInfo
    {
        public int id;           //物品编号
        public int price;        //当前售价
        public int avgPrice;     //平均售价
        public int count;        //仓库数量
        public int maxStroage;   //最大仓库
        public int time;         //时间
        public int leaveCount;        //剩余交易次数
        public string name = string.Empty;       //物品名称
        public string icon = string.Empty;       //物品图标
        public Transform tran;   //界面节点
    }

    private int m_marketRefreshTime = 0;   //物产刷新倒计时
    private int m_roleId; //玩家id

    private int m_auctionLeaveTime;     //拍卖剩余时间
    /// <summary>
    /// 1 means the link retrieves coins, 2 means the auction was won with no link, 3 means the link
    /// retrieves goods, and any other value hides the tips.
    /// </summary>
    private int m_auctionTipsType = 0;  //拍卖提示类型
    private int m_auctionPrice;         //拍卖价格
    /// <summary>
    /// Fraction added per bid, so 0.5 shows as "+50%" and a bid at 999 is sent as 1498.
    /// </summary>
    private double m_auctionUpValue;     //出价增长百分比
    private int m_auctionId;            //拍卖docId
    /// <summary>
    /// Seconds left before ClickBid may send again. It is set to BID_CD_TIME after each accepted
    /// bid.
    /// </summary>
    private int m_bidCdTime;            //出价倒计时

    /// <summary>
    /// Shared trade cooldown in seconds. While it is above zero both buy and sell clicks are
    /// refused, and every row's time label shows it.
    /// </summary>
    private int m_marketCdTime; //交易倒计时

    //物产相关
    public string ITEM_PREP = "item_";        //物产名称前缀
    //拍卖出价冷却时间
    public int BID_CD_TIME = 5;

    List<MarketItemInfo> m_marketItemList = new List<MarketItemInfo>(); //物产列表信息
    /// <summary>
    /// Maps a server item id to its index in m_marketItemList, so responses that carry only an id
    /// can find the row.
    /// </summary>
    Dictionary<int, int> m_marketIdPosMap = new Dictionary<int, int>();//物产编号索引map
    /// <summary>
    /// One time label per row, added in creation order, all given the same text by SetMarketCdTime.
    /// </summary>
    List<UILabel> m_labelMarketCdTims = new List<UILabel>();    //物产交易cd文本

    public UIAtlas[] TOOL_ATLAS;    //图集
    //设置拍卖信息
    private void SetBidInfoFromSfs(ISFSObject auctionSfs)
    {
        // With no auctionId the method returns, and the previous auction display and countdown
        // stay as they were.
        if (!auctionSfs.ContainsKey("auctionId"))
        {
            return;
        }

        string toolIndex = auctionSfs.GetUtfString("toolIndex");
        Tools tInfo = _System.dateBase.toolinfo[toolIndex];   //物品信息引用
        // Quality is 1-based, so quality 1 picks the first colour string, which prefixes the name.
        string color = _System.pubElemt.GetCol()[0 + (tInfo.quality - 1)];   //当前物品颜色
        
        //拍卖图片信息
        m_spriteAuctionIcon.atlas = TOOL_ATLAS[tInfo.type - 1];
        // Tool type is also 1-based: type 1 uses TOOL_ATLAS[0] on the line above.
        m_spriteAuctionIcon.spriteName = tInfo.tu_name;

        //拍卖名称
        m_labelAuctionName.text = color + tInfo.name + " [000000]x" + auctionSfs.GetInt("count");
        //拍卖价格
        m_auctionPrice = auctionSfs.GetInt("price");
        _System.gamedate.SetMoney(m_labelAuctionPrice, m_auctionPrice);
        //拍卖加价百分比
        m_auctionUpValue = auctionSfs.GetDouble("upValue");
        // The server fraction is shown as a percentage, which is the fraction times 100.
        m_labelAuctionBidPercent.text = "+" + (m_auctionUpValue * 100) + "%价格";
        //拍卖剩余时间
        m_auctionLeaveTime = auctionSfs.GetInt("leaveTime");
        //拍卖提示类型
        m_auctionTipsType = auctionSfs.GetInt("tipsType");
        //拍卖id
        m_auctionId = auctionSfs.GetInt("auctionId");
        // Cases 1 and 3 show the tip with a retrieve link, and case 2 shows the tip without one.
        // ClickGetBackLink reads the same stored type to choose its request.
        switch (m_auctionTipsType)
        {
            case 1:
                //显示提示内容
                m_spriteAuctionTipsIcon.enabled = true;
                m_labelAuctionTipsText.enabled = true;
                m_labelAuctionTipsText.text = auctionSfs.GetUtfString("tipsText");
                //设置取回链接
                SetGetBackLink("取回银两", true);
                break;
            case 2:
                //拍卖结束赢得竞拍
                m_spriteAuctionTipsIcon.enabled = true;
                m_labelAuctionTipsText.enabled = true;
                m_labelAuctionTipsText.text = auctionSfs.GetUtfString("tipsText");
                //设置取回链接
                SetGetBackLink(string.Empty, false);
                break;
            case 3:
                //拍卖结束输掉竞拍
                m_spriteAuctionTipsIcon.enabled = true;
                m_labelAuctionTipsText.enabled = true;
                m_labelAuctionTipsText.text = auctionSfs.GetUtfString("tipsText");
                //设置取回链接
                SetGetBackLink("取回宝物", true);
                break;
            default:
                //隐藏提示内容
                m_spriteAuctionTipsIcon.enabled = false;
                m_labelAuctionTipsText.enabled = false;
                SetGetBackLink(string.Empty, false);
                break;
        }
        //开始倒计时
        StopCoroutine("TimeGoAuction");
        StartCoroutine("TimeGoAuction");
    }

    //根据传入参数刷新赚银子页面
    public void SetDataFromSfs(ISFSObject result)
    {
        // Kept so OnResponseUpdateBidPrice can skip broadcasts of this player's own bids.
        m_roleId = result.GetInt("myRoleId");

        //拍卖信息
        ISFSObject auctionSfs = result.GetSFSObject("auctionInfo");
        SetBidInfoFromSfs(auctionSfs);

        //物产信息
        ISFSObject marketSfs = result.GetSFSObject("marketInfo");
        //物产资源冷却时间
        m_marketCdTime = marketSfs.GetInt("cdTime");
        //初始化物产刷新倒计时
        m_marketRefreshTime = marketSfs.GetInt("refreshTime");
        //初始化物产列表
        ISFSArray marketArray = marketSfs.GetSFSArray("list");
        // The list is replaced and rows are rebuilt from the array, and each row's id is mapped to
        // its position i.
        m_marketItemList = new List<MarketItemInfo>();
        for (int i = 0; i < marketArray.Count; i++)
        {
            ISFSObject cell = marketArray.GetSFSObject(i);

            //实例化生成组件
            MarketItemInfo itemInfo = new MarketItemInfo();
            itemInfo.count = cell.GetInt("count");
            itemInfo.price = cell.GetInt("price");
            itemInfo.icon = cell.GetUtfString("icon");
            itemInfo.name = cell.GetUtfString("name");
            itemInfo.id = cell.GetInt("id");
            itemInfo.avgPrice = cell.GetInt("avgPrice");
            itemInfo.maxStroage = cell.GetInt("maxStroage");
            itemInfo.time = cell.GetInt("time");
            itemInfo.leaveCount = cell.GetInt("leaveCount");
            // The node name ITEM_PREP + i, such as "item_3", lets the click handlers recover index
            // 3.
            Transform tran = UIManager.CreateAssestUnique("UI/YZ/MarketItem", ITEM_PREP + i, m_tranMarketList);
            //交易cd文本
            m_labelMarketCdTims.Add(tran.FindChild("time").GetComponent<UILabel>());
            //界面节点
            itemInfo.tran = tran;
            m_marketItemList.Add(itemInfo);
            // If an id repeats, the later row's index overwrites the earlier one.
            m_marketIdPosMap[itemInfo.id] = i;
            //设置显示属性
            SetMarketShowData(i);
        }
        //开始页面倒计时
        StartCoroutine("TimeGoTotal");
        //物产刷新倒计时
        StartCoroutine("TimeGoMarket");
    }
    //设置显示属性
    private void SetMarketShowData(int i)
    {
        Transform tran = m_marketItemList[i].tran;
        _System.gamedate.SetMoney(tran.FindChild("avg_price").GetComponent<UILabel>(), m_marketItemList[i].avgPrice);
        tran.FindChild("icon").GetComponent<UISprite>().spriteName = m_marketItemList[i].icon;
        tran.FindChild("name").GetComponent<UILabel>().text = m_marketItemList[i].name;
        _System.gamedate.SetMoney(tran.FindChild("price").GetComponent<UILabel>(), m_marketItemList[i].price);
        // Black while below capacity, red when full or above, so 5/5 shows red.
        string color = m_marketItemList[i].count < m_marketItemList[i].maxStroage ? "[000000]" : "[FF0000]";
        tran.FindChild("stroage").GetComponent<UILabel>().text = color + m_marketItemList[i].count + "/" + m_marketItemList[i].maxStroage;
        tran.FindChild("leaveCount").GetComponent<UILabel>().text = string.Empty + m_marketItemList[i].leaveCount;
    }

    private IEnumerator TimeGoAuction()
    {
        if (m_auctionLeaveTime > 0)
        {
            // The value is split into whole minutes and the remaining seconds: 125 becomes 2 and 5
            // and shows "02:05".
            int minute = m_auctionLeaveTime / 60;
            int second = m_auctionLeaveTime - minute * 60;
            string col = string.Empty;
            // The last 60 seconds are drawn with a red colour prefix.
            if (m_auctionLeaveTime <= 60)
            {
                col = "[ff2222]";
            }
            m_labelAuctionLeaveTime.text = col + string.Format("{0:D2}:{1:D2}" , minute , second);
            yield return new WaitForSeconds(1.0f);
            m_auctionLeaveTime--;
            StartCoroutine("TimeGoAuction");
        }
        else
        {
            m_labelAuctionLeaveTime.text = "--:--";
            //请求竞标信息
            _System.netWorld.SendQuestionScenceInfo("Relay.smartEarnGetBidInfo", false);
            yield break;
        }
    }

    private IEnumerator TimeGoTotal()
    {
        if (m_marketRefreshTime > 0)
        {
            int minute = m_marketRefreshTime / 60;
            int second = m_marketRefreshTime - minute * 60;
            // Minutes are not zero-padded here: 605 seconds shows "10:05" and 65 shows "1:05".
            m_labelMarketRefreshTime.text = string.Format("{0}:{1:D2}", minute, second);
            yield return new WaitForSeconds(1.0f);
            m_marketRefreshTime--;
            StartCoroutine("TimeGoTotal");
        }
        else
        {
            // After reaching zero the label stays at "00:00" until OnResponseUpdateMarketPrice
            // restarts the countdown with a new refreshTime.
            m_labelMarketRefreshTime.text = "00:00";
            yield break;
        }
    }
    
    //返回赚银子首界面
    public void End()
    {
        // Asks the server for the earning page again, whose response goes through
        // YZManager.OnResponseGetSmartEarnPage.
        _System.netWorld.SendQuestionScenceInfo("Relay.getSmartEarnPage", false);
    }

    //带倒计时更新出价
    private IEnumerator TimeGoBidCd()
    {
        if (m_bidCdTime > 0)
        {
            // Shows the remaining seconds in brackets, from "(5)" down to "(1)", then clears the
            // label at zero.
            m_labelBidCdTime.text = "(" + m_bidCdTime + ")";
            yield return new WaitForSeconds(1.0f);
            m_bidCdTime--;
            StartCoroutine("TimeGoBidCd");
        }
        else
        {
            m_labelBidCdTime.text = string.Empty;
            yield break;
        }
    }
    
    //交易协助倒计时
    private IEnumerator TimeGoMarket()
    {
        if (m_marketCdTime > 0)
        {
            int minute = m_marketCdTime / 60;
            int second = m_marketCdTime - minute * 60;
            // The same minutes:seconds split as the auction timer, both padded: 90 shows "01:30".
            string text = string.Format("{0:D2}:{1:D2}", minute, second);
            SetMarketCdTime(text);
            yield return new WaitForSeconds(1.0f);
            m_marketCdTime--;
            StartCoroutine("TimeGoMarket");
        }
        else
        {
            SetMarketCdTime("--:--");
            yield break;
        }
    }

    //设置交易协助cd
    private void SetMarketCdTime(string text)
    {
        // Every row shows the same text because the cooldown is shared by all goods.
        foreach (UILabel cdLabel in m_labelMarketCdTims)
        {
            cdLabel.text = text;
        }
    }

    //点击交易 买入
    public void ClickMarketItemBuy(string itemName)
    {
        if (m_marketCdTime > 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("贸易操作冷却中", 2);
            return;
        }
        // The node name is cut after the prefix and parsed, so "item_2" gives 2. A non-numeric
        // remainder makes Convert.ToInt32 throw.
        int index = System.Convert.ToInt32(itemName.Substring(ITEM_PREP.Length));
        if (index < 0 || index >= m_marketItemList.Count)
        {
            return;
        }
        MarketItemInfo itemInfo = m_marketItemList[index];
        // Checked locally before sending, so a full warehouse shows a warning and sends no
        // request.
        if (itemInfo.count >= itemInfo.maxStroage)
        {
            UISystemManager.uiManager.Load_Tx_Warming("仓库已满", 2);
            return;
        }
        SFSObject resultObj = new SFSObject();
        // Only the server id is sent, and the result arrives in OnResponseMarketBuy.
        resultObj.PutInt("id", itemInfo.id);
        //发送数据
        _System.netWorld.Sendqestion("Relay.smartEarnBuy", resultObj, false);
    }

    //点击交易 售出
    public void ClickMarketItemSell(string itemName)
    {
        if (m_marketCdTime > 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("贸易操作冷却中", 2);
            return;
        }
        int index = System.Convert.ToInt32(itemName.Substring(ITEM_PREP.Length));
        if (index < 0 || index >= m_marketItemList.Count)
        {
            return;
        }
        MarketItemInfo itemInfo = m_marketItemList[index];
        // Selling from an empty warehouse is refused locally with a warning.
        if (itemInfo.count <= 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("仓库为空", 2);
            return;
        }
        SFSObject resultObj = new SFSObject();
        resultObj.PutInt("id", itemInfo.id);
        //发送数据
        _System.netWorld.Sendqestion("Relay.smartEarnSell", resultObj, false);
    }

    //响应物产买入结果
    public void OnResponseMarketBuy(ISFSObject result)
    {
        //错误码
        int errCode = result.GetInt("errCode");
        //物产编号
        int id = result.GetInt("id");
        //校对物产属性
        MarketItemInfo itemInfo = m_marketItemList[m_marketIdPosMap[id]];
        //剩余交易次数
        itemInfo.leaveCount = result.GetInt("leaveCount");
        Transform tran = itemInfo.tran;
        tran.FindChild("leaveCount").GetComponent<UILabel>().text = string.Empty + itemInfo.leaveCount;
        // The remaining trade count from the response is applied even when errCode is non-zero;
        // the other fields change only on success.
        if (errCode == 0)
        {
            int count = result.GetInt("count");
            int avgPrice = result.GetInt("avgPrice");
            // On success the server returns a fresh trade cooldown, which the countdown restarted
            // below displays on every row.
            m_marketCdTime = result.GetInt("time");     //交易协助倒计时
            //修改属性
            itemInfo.count = count;
            itemInfo.avgPrice = avgPrice;
            string color = itemInfo.count < itemInfo.maxStroage ? "[000000]" : "[FF0000]";
            tran.FindChild("stroage").GetComponent<UILabel>().text = color + count + "/" + itemInfo.maxStroage;
            _System.gamedate.SetMoney(tran.FindChild("avg_price").GetComponent<UILabel>(), avgPrice);
            //重设倒计时
            StopCoroutine("TimeGoMarket");
            // Stopping the old chain by name first keeps a single decrementing countdown for the
            // new time.
            StartCoroutine("TimeGoMarket");
        }
        else
        {
            //提示错误信息
            UISystemManager.uiManager.Load_Tx_Warming(result.GetUtfString("errMsg"), 2);
        }
    }

    //响应更新物产售价
    public void OnResponseUpdateMarketPrice(ISFSObject result)
    {
        int[] updateId = result.GetIntArray("updateId");
        int[] updatePrice = result.GetIntArray("updatePrice");
        int[] updateCount = result.GetIntArray("updateCount");
        for (int i = 0; i < updateId.Length; ++i)
        {
            // Only ids from 1 to the row count are applied, and each is looked up through the id
            // map. The three arrays are read by the same index.
            if (updateId[i] > 0 && updateId[i] <= m_marketItemList.Count)
            {
                MarketItemInfo itemInfo = m_marketItemList[m_marketIdPosMap[updateId[i]]];
                itemInfo.price = updatePrice[i];
                itemInfo.leaveCount = updateCount[i];
                _System.gamedate.SetMoney(itemInfo.tran.FindChild("price").GetComponent<UILabel>(), itemInfo.price);
                itemInfo.tran.FindChild("leaveCount").GetComponent<UILabel>().text = string.Empty + itemInfo.leaveCount;
            }
        }
        //重设物产刷新cd
        m_marketRefreshTime = result.GetInt("refreshTime");
        // The refresh countdown is restarted from the new refreshTime sent with the prices.
        StopCoroutine("TimeGoTotal");
        StartCoroutine("TimeGoTotal");
    }

    //响应广播同步物产剩余交易次数
    public void OnResponseUpdateLeaveCount(ISFSObject result)
    {
        int id = result.GetInt("id");
        int count = result.GetInt("count");
        // The dictionary indexer throws if the broadcast id was never mapped by SetDataFromSfs.
        MarketItemInfo itemInfo = m_marketItemList[m_marketIdPosMap[id]];
        itemInfo.leaveCount = count;
        itemInfo.tran.FindChild("leaveCount").GetComponent<UILabel>().text = string.Empty + itemInfo.leaveCount;
    }

    //响应玩家赚银子时间结束
    public void OnResponseEnd(ISFSObject result)
    {
        // The end notice is instantiated as a child of this panel.
        UIManager.CreateAssestUnique("UI/YZ/EndingTips", string.Empty, transform);
    }

    //点击竞价
    public void ClickBid()
    {
        // While the bid cooldown runs, clicks only warn and send nothing.
        if (m_bidCdTime > 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("操作冷却中", 2);
        }
        else
        {
            SFSObject resultObj = new SFSObject();
            resultObj.PutInt("auctionId", m_auctionId);
            // The bid is the current price raised by the fraction and truncated by the int cast:
            // 999 with 0.5 gives 1498.5, sent as 1498.
            resultObj.PutInt("price", (int)(m_auctionPrice * (1 + m_auctionUpValue)));
            _System.netWorld.Sendqestion("Relay.smartEarnBid", resultObj, false);
        }
    }

    //响应出价结果
    public void OnResponseBid(ISFSObject result)
    {
        //玩家提示
        if (result.ContainsKey("errorType"))
        {
            int errorType = result.GetInt("errorType");
            // Only errorType 1 is handled: it warns and takes the server's current price. Other
            // error types change nothing.
            if (errorType == 1)
            {
                string errorMsg = result.GetUtfString("errorMsg");
                UISystemManager.uiManager.Load_Tx_Warming(errorMsg, 2);
                m_auctionPrice = result.GetInt("price");
                _System.gamedate.SetMoney(m_labelAuctionPrice, m_auctionPrice);
            }
        }
        else
        {
            //更新当前价格
            m_auctionPrice = result.GetInt("price");
            // With no errorType the bid was accepted, so the price, tip text and cooldown are all
            // updated.
            _System.gamedate.SetMoney(m_labelAuctionPrice, m_auctionPrice);
            //更新提示
            {
                m_spriteAuctionTipsIcon.enabled = true;
                m_labelAuctionTipsText.enabled = true;
                m_labelAuctionTipsText.text = result.GetUtfString("msg");
            }
            //打开冷却
            m_bidCdTime = BID_CD_TIME;
            StopCoroutine("TimeGoBidCd");
            StartCoroutine("TimeGoBidCd");
        }
    }

    //出价更新
    public void OnResponseUpdateBidPrice(ISFSObject result)
    {
        int roleId = result.GetInt("roleId");
        // This player's own bids are skipped here because OnResponseBid already updated the price
        // for them.
        if (roleId != m_roleId)//判断是否是自己
        {
            m_auctionPrice = result.GetInt("price");
            _System.gamedate.SetMoney(m_labelAuctionPrice, m_auctionPrice);
        }
    }

    //未知玩家竞标最高生成取回链接
    public void OnResponseNotifyHighestInNotYou(ISFSObject result)
    {
        m_spriteAuctionTipsIcon.enabled = true;
        m_labelAuctionTipsText.enabled = true;
        m_labelAuctionTipsText.text = result.GetUtfString("msg");

        // Being outbid sets type 1, so the link now sends the coin retrieve request.
        m_auctionTipsType = 1;
        SetGetBackLink("取回银两", true);
    }

    //设置取回超链接
    private void SetGetBackLink(string text , bool show)
    {
        // The label, underline and collider are switched together, so a hidden link also cannot be
        // clicked.
        m_labelGetBackLink.enabled = show;
        m_labelGetBackLinkLine.enabled = show;
        m_labelGetBackLink.text = text;
        //取回碰撞体始终同步于是否显示超链接
        m_colGetBackLink.enabled = show;
    }

    //点击取回超链接
    public void ClickGetBackLink()
    {
        // Only types 1 and 3 send a request, so type 2 and any other value do nothing.
        if (m_auctionTipsType == 1)
        {
            _System.netWorld.SendQuestionScenceInfo("Relay.smartEarnGetBackCoin", false);
        }
        else if(m_auctionTipsType == 3)
        {
            _System.netWorld.SendQuestionScenceInfo("Relay.smartEarnGetBackGoods", false);
        }
    }

    //取回竞标银两响应
    public void OnResponseGetBackCoin(ISFSObject result)
    {
        // After retrieval the tip and the link are hidden, but m_auctionTipsType keeps its old
        // value.
        m_spriteAuctionTipsIcon.enabled = false;
        m_labelAuctionTipsText.enabled = false;
        m_labelAuctionTipsText.text = string.Empty;
        SetGetBackLink(string.Empty, false);
    }

    //下一件拍品数据更新响应
    public void OnResponseNotifyUpdateNewBid(ISFSObject result)
    {
        // A new auction item reuses the full setup, which also restarts the auction countdown.
        SetBidInfoFromSfs(result);
    }

    //取回竞标宝物响应
    public void OnResponseGetBackGoods(ISFSObject result)
    {
        m_spriteAuctionTipsIcon.enabled = false;
        m_labelAuctionTipsText.enabled = false;
        m_labelAuctionTipsText.text = string.Empty;
        SetGetBackLink(string.Empty, false);
        // Each message in the result is shown as its own warning.
        string[] reportMsgs = result.GetUtfStringArray("msgs");
        foreach(string msg in reportMsgs)
        {
            UISystemManager.uiManager.Load_Tx_Warming(msg, 1);
        }
    }
}
