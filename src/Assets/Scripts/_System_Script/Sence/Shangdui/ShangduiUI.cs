/*
 * Holds the caravan screen's state and switches between the selection panel and the sending panel.
 * SetInfoFromSfs reads a SmartFoxServer response into one reused ShangduiInfo, then UpdateShowData
 * picks a panel: a sendTime of zero means no caravan is out, so SelectUI is loaded and filled, and
 * otherwise SendingUI is used. Switching panels destroys every child before the other prefab is
 * loaded under this transform. SetType changes the chosen caravan in place without a reload, and
 * ShowSendingGetRewardTips builds the message shown after a reward is claimed.
 */
using UnityEngine;
using System.Collections;

public class ShangduiUI : MonoBehaviour
{
    /// <summary>
    /// 可以派遣的商队类型的最大数量
    /// </summary>
    public const int MAX_CARAVAN_COUNT = 4;
    /// <summary>
    /// 接待玩家的最大名额
    /// </summary>
    public const int MAX_FRIEND_COUNT = 4;
    /// <summary>
    /// 选择商队界面的名称
    /// </summary>
	const string SELECT_UI = "Select_UI";
    /// <summary>
    /// 商队界面的名称
    /// </summary>
	const string SENDING_UI = "Sending_UI";
    
    //UI数据结构
    /// <summary>
    /// 商队信息
    /// </summary>
    public class CaravanInfo
    {
		public string name; // 商队名称
		public string lastTime; //派遣时间
		public string profit; //派遣产出
		public string receiveProfit; //接待产出
        
		public string reward; //派遣奖励
		public int rewardCount;

		public int type; //商队类型
    }

    public class friendInfo
    {
        public int head;
        public string name;
    }
    
    public class rewardInfo
    {
        public string name;
        public int count;
    }

    /// <summary>
    /// 商队UI信息
    /// </summary>
    public class ShangduiInfo
    {
		public int sendTime; //派遣时间
		public int leftTime; //剩余时间
		public int caravanType; //商队类型
		
		public int profit;
		public int increaseEach;
		public string caravanName;
		public int free_count;
		public float failedAdd;

		/// <summary>
		/// The constructor fills every slot, so SetInfoFromSfs can write fields without null
		/// checks; slots the server omits keep their earlier values.
		/// </summary>
		public CaravanInfo[] carvanList = new CaravanInfo[ShangduiUI.MAX_CARAVAN_COUNT];
		public System.Collections.ArrayList friendList = new System.Collections.ArrayList();
        public System.Collections.ArrayList rewardList = new System.Collections.ArrayList();
        
        public ShangduiInfo()
        {
			for(int idx = 0; idx < carvanList.Length; idx++)
			{
				carvanList[idx] = new CaravanInfo();
			}
        }
    }
    
    /// <summary>
    /// Created on the first SetInfoFromSfs call; SetType and UpdateShowData read it, so they need
    /// that call to have happened.
    /// </summary>
    private ShangduiInfo m_info;
    
    public void SetInfoFromSfs(Sfs2X.Entities.Data.ISFSObject result)
    {
        if(result == null)
        {
            return;
        }
        
        if(m_info == null)
        {
            m_info = new ShangduiInfo();
        }
        
		// These scalar keys are read on every response, unlike the three lists below, which are
		// only touched when their key is present.
		m_info.sendTime = result.GetInt("sendTime");
		m_info.caravanType = result.GetInt("caravanType");
		m_info.leftTime = result.GetInt("leftTime");
		m_info.profit = result.GetInt("profit");
		m_info.increaseEach = result.GetInt("increaseEach");
		m_info.caravanName = result.GetUtfString("caravanName");
		m_info.free_count = result.GetInt("freeCount");
		m_info.failedAdd = result.GetFloat("failAdd");

		if(result.ContainsKey("caravanList"))
        {
    		Sfs2X.Entities.Data.ISFSArray arr = result.GetSFSArray("caravanList");
    		// Entries beyond MAX_CARAVAN_COUNT are ignored, and with fewer entries the remaining
    		// slots keep what they held before.
    		for(int idx = 0; idx < arr.Size() && idx < ShangduiUI.MAX_CARAVAN_COUNT; idx++)
    		{
    			Sfs2X.Entities.Data.ISFSObject obj = arr.GetSFSObject(idx);
    			m_info.carvanList[idx].name = obj.GetUtfString("name");
    			m_info.carvanList[idx].profit = obj.GetUtfString("profit");
    			// A unit suffix is appended here, so lastTime is display text and not a number.
    			m_info.carvanList[idx].lastTime = obj.GetUtfString("lastTime") + "小时";
    			m_info.carvanList[idx].type = obj.GetInt("type");
                
                var rewardArr = obj.GetSFSArray("reward");
                // Only the first reward of each caravan is kept; with no rewards, reward and
                // rewardCount are left as they were.
                if(rewardArr != null && rewardArr.Size() > 0)
                {
                    m_info.carvanList[idx].reward = rewardArr.GetSFSObject(0).GetUtfString("toolName");
                    m_info.carvanList[idx].rewardCount = rewardArr.GetSFSObject(0).GetInt("count");
                }
    		}
        }
		if(result.ContainsKey("receiveList"))
        {
    		Sfs2X.Entities.Data.ISFSArray receiveArr = result.GetSFSArray("receiveList");
    		// The friend list is cleared only when receiveList is sent, so a response without it
    		// keeps the previous friends.
    		m_info.friendList.Clear();
    		foreach(Sfs2X.Entities.Data.ISFSObject obj in receiveArr)
    		{
        		friendInfo _tmp = new friendInfo();
    			_tmp.name = obj.GetUtfString("userName");
                // userHead arrives as text and is converted to int; a non-numeric value makes
                // Convert.ToInt32 throw a FormatException.
                _tmp.head = System.Convert.ToInt32(obj.GetUtfString("userHead"));

    			m_info.friendList.Add(_tmp);
    		}
        }
        if(result.ContainsKey("rewards"))
        {
            var sfxArr = result.GetSFSArray("rewards");
            // Cleared even when the array is null, so a present but null "rewards" key empties the
            // list.
            m_info.rewardList.Clear();
            if(sfxArr != null)
            {
        		foreach(Sfs2X.Entities.Data.ISFSObject obj in sfxArr)
        		{									
					rewardInfo _tmp = new rewardInfo();
					_tmp.name = obj.GetUtfString("name");
					_tmp.count = obj.GetInt("count");
					
					m_info.rewardList.Add(_tmp);
        		}
            }
        }
		
        UpdateShowData();
    }
    
    public void SetType(int type)
    {
        // Only the selection panel is refreshed, and only its highlight through UpdateType,
        // without reloading or redrawing the labels.
        m_info.caravanType = type;
		
		var trans = transform.FindChild(SELECT_UI);
		if(trans)
		{
			trans.GetComponent<SelectUI>().setCarvanType(type);
			trans.GetComponent<SelectUI>().UpdateType();
		}
    }
    
    public void UpdateShowData()
    {    
        if(m_info.sendTime == 0)
        {
			var trans = transform.FindChild(SELECT_UI);
			
			if(trans == null)
			{
				// Every child is destroyed first, so only one panel exists at a time; the load
				// then places the prefab under this transform, which is why it is looked up again.
				DeleteChild();
				
				UISystemManager.uiManager.GetLoadUI(transform.parent.name, transform, ShangduiUI.SELECT_UI);
				
				trans = transform.FindChild(SELECT_UI);
				
				if(trans == null)
				{
					// If loading failed, nothing is updated.
					return;
				}
			}
			
			// Order matters: updateFailedAdd triggers updateData, which needs m_list and m_type
			// from the two calls before it.
			trans.GetComponent<SelectUI>().set_free_count(m_info.free_count);
			trans.GetComponent<SelectUI>().setCarvanList(m_info.carvanList);
			trans.GetComponent<SelectUI>().setCarvanType(m_info.caravanType);
			trans.GetComponent<SelectUI>().updateFailedAdd(m_info.failedAdd);
        }
        else
        {
			var trans = transform.FindChild(SENDING_UI);
			
			if(trans == null)
			{
				DeleteChild();
				
				UISystemManager.uiManager.GetLoadUI(transform.parent.name, transform, ShangduiUI.SENDING_UI);
				
				trans = transform.FindChild(SENDING_UI);
				
				if(trans == null)
				{
					return;
				}
			}
			
            trans.GetComponent<SendingUI>().SetInfo(m_info);
			trans.GetComponent<SendingUI>().UpdateData();
        }
    }
    
    private void DeleteChild()
    {
		for(int idx = 0; idx < transform.childCount; idx++)
		{
			var trans = transform.GetChild(idx);
			if(trans)
			{
				UISystemManager.uiManager.DestroyResources(trans.gameObject);
			}
		}
    }
    public void OpenSendingUI()
    {
        var trans = transform.FindChild(SENDING_UI);
        
        // Loads an empty sending panel without calling SetInfo or UpdateData, so it shows no
        // caravan data until UpdateShowData runs.
        DeleteChild();
        
        UISystemManager.uiManager.GetLoadUI(transform.parent.name, transform, ShangduiUI.SENDING_UI);
    }
    
    public void ShowSendingGetRewardTips(Sfs2X.Entities.Data.ISFSObject result)
    {
        var trans = transform.FindChild(SENDING_UI);
        
        // The message is only built and shown while the sending panel exists.
        if(trans)
        {
            string str = "恭喜您获得商队奖励！" + "\n";
			
			
			// profit is read without a ContainsKey check, unlike rewards.
			int profit = result.GetInt("profit");
			
			str += "银两 " +"[00CC00]+"+ profit +"[-]" +"\n";

			int count = 0;    
            if(result.ContainsKey("rewards"))
            {
                var sfxArr = result.GetSFSArray("rewards");
                if(sfxArr != null)
                {
            		foreach(Sfs2X.Entities.Data.ISFSObject obj in sfxArr)
            		{									
    					string name = obj.GetUtfString("name");
    					int dropCount = obj.GetInt("count");
    					// count is used to put two spaces only between rewards: A x1 and B x2 give
    					// "A x1  B x2" with no leading or trailing gap.
    					if(count > 0)
    					{
    					    str += "  ";
    					}
    					str += ("" + name + "[00CC00]x" + dropCount + "[-]");
                        
                        count ++;
            		}
                }
            }
            // The money display is refreshed before the message box opens.
            UISystemManager.uiManager.yzUI.resetmoney();
            UISystemManager.uiManager.MessageBox(trans, str);
        
        }
    
    }
}
