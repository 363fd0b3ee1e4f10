/*
 * Hosts the earning hub: money labels, and the caravan, reception and money-earning sub-panels
 * swapped in under this transform. Each click method removes the current non-main child, loads the
 * chosen panel and asks the server for its data. Server responses come in here and are forwarded
 * to the component on the matching child found by name. A weak-guide coroutine polls every half
 * second to point an arrow at the caravan send button.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using LitJson;

public class YZManager : MonoBehaviour {
    [SerializeField]
    public string Jiedai_UI;
    [SerializeField]
    public string Shangdui_UI;

    public UILabel gold;
    public UILabel coin;
    public UILabel reputation;
    public UILabel jianghun;

    public int free_time = 0;

    /// <summary>
    /// Guide arrow state: -1 means the arrow has not been placed, and 0 means it has been placed on
    /// the send button.
    /// </summary>
    private int setps = -1;

	// Use this for initialization
	void Start () {
        // The guide loop and the first money refresh both begin when the hub starts.
        StartCoroutine(SetWeakGuide());
        resetmoney();
	}
    /// <summary>
    /// Copies the four balances from the main data into their labels through SetMoney.
    /// </summary>
    public void resetmoney()
    {
        _System.gamedate.SetMoney(jianghun, _System.gamedate.GetMainDate().jianghun);
        _System.gamedate.SetMoney(reputation, _System.gamedate.GetMainDate().reputation);
        _System.gamedate.SetMoney(coin, _System.gamedate.GetMainDate().assets);
        _System.gamedate.SetMoney(gold, _System.gamedate.GetMainDate().gold);
    }
    /// <summary>
    /// Does nothing if the caravan panel is not currently loaded.
    /// </summary>
    public void SetShangduiInfoFromSfs(ISFSObject result)
    {
        Transform Shangdui = transform.FindChild(Shangdui_UI);
        if (Shangdui != null)
        {
            Shangdui.GetComponent<ShangduiUI>().SetInfoFromSfs(result);
        }
    }
    
    /// <summary>
    /// freeCount and failedAdd are read and the money labels refreshed even when the panel is
    /// absent.
    /// </summary>
    public void SetShangduiType(ISFSObject result)
    {
        Transform Shangdui = transform.FindChild(Shangdui_UI);
        int free_count = result.GetInt("freeCount");
        float failedAdd = result.GetFloat("failedAdd");
        resetmoney();
        if (Shangdui != null)
        {
            bool randomResult = result.GetBool("randomResult");
            if (randomResult)
            {
                string name = result.GetUtfString("name");
                UISystemManager.uiManager.Load_Tx_Warming("成功招募【" + name + "】",1);
                Shangdui.GetComponent<ShangduiUI>().SetType(result.GetInt("type"));
            }
            else
            {
                bool recruitCrit = result.GetBool("recruitCrit");
                if (recruitCrit)
                {
                    UISystemManager.uiManager.GetLoadWondows("YZ/critType1");
                }
                UISystemManager.uiManager.Load_Tx_Warming("商队利润提高！", 1);
            }
        }
        // The select sub-panel is updated only when the caravan panel exists.
        if (Shangdui == null)
        {
            return;
        }
        Shangdui.FindChild("Select_UI").GetComponent<SelectUI>().set_free_count(free_count);
        Shangdui.FindChild("Select_UI").GetComponent<SelectUI>().updateFailedAdd(failedAdd);
    }

    public void SetJiedaiInfoFromSfs(ISFSObject result)
    {
        Transform Jiedai = transform.FindChild(Jiedai_UI);
        if (Jiedai != null )
        {
            Jiedai.GetComponent<JiedaiUI>().SetInfoFromSfs(result );
        }
    }

    /// <summary>
    /// Destroys at most one child: the first one not named "Main_UI", then returns.
    /// </summary>
    public void DeleteChild()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform c = transform.GetChild(i);
            if (c.name != "Main_UI")
            {
                UISystemManager.uiManager.DestroyResources(c.gameObject);
                // Returning here leaves any later non-main children in place.
                return;
            }
        }
    }

    public Transform getJiedatTransfrom()
    {
        return transform.FindChild(Jiedai_UI);
    }

    public Transform getShangduiTransfrom()
    {
        return transform.FindChild(Shangdui_UI);
    }

	
    /// <summary>
    /// The order matters: the current sub-panel is removed first, then the new one is loaded, then
    /// its data is requested.
    /// </summary>
    public void jiedai_click()
    {
        DeleteChild();
        UISystemManager.uiManager.GetLoadUI(transform.name,transform,"Jiedai_UI",false);
        _System.netWorld.SendQuestionScenceInfo("Relay.showReceiveFriend" , false);
    }

    public void shangdui_click()
    {
        DeleteChild();
        UISystemManager.uiManager.GetLoadUI(transform.name,transform,"Shangdui_UI",false);
        _System.netWorld.SendQuestionScenceInfo("Relay.showCaravan", false);
    }
    
    public void easyearn_click()
    {
        DeleteChild();
        UISystemManager.uiManager.GetLoadUI(transform.name, transform, "EasyEarn_UI", false);
        _System.netWorld.SendQuestionScenceInfo("Relay.getSmartEarnPage", false);
    }

    //响应返回页面内容
    public void OnResponseGetSmartEarnPage(ISFSObject result)
    {
        // Needs the EasyEarn_UI child that easyearn_click loads, because FindChild gives null if
        // it is missing.
        Transform easyEarn = transform.FindChild("EasyEarn_UI");
        easyEarn.GetComponent<YZSmartEarnUI>().OnResponseGetSmartEarnPage(result);
    }

    //响应物产购买
    public void OnResponseSmartEarnBuy(ISFSObject result)
    {
        // The running screen sits under EasyEarn_UI as EasyEarnIng_UI, and both must exist for the
        // response to reach it.
        Transform easyearnIng = transform.FindChild("EasyEarn_UI").FindChild("EasyEarnIng_UI");
        easyearnIng.GetComponent<YZEasyEarnIng_UI>().OnResponseMarketBuy(result);
    }

    //拍卖出价响应
    public void OnResponseSmartEarnBid(ISFSObject result)
    {
        Transform easyearnIng = transform.FindChild("EasyEarn_UI").FindChild("EasyEarnIng_UI");
        easyearnIng.GetComponent<YZEasyEarnIng_UI>().OnResponseBid(result);
    }

    //取回竞标银两响应
    public void OnResponseSmartEarnGetBackCoin(ISFSObject result)
    {
        Transform easyearnIng = transform.FindChild("EasyEarn_UI").FindChild("EasyEarnIng_UI");
        easyearnIng.GetComponent<YZEasyEarnIng_UI>().OnResponseGetBackCoin(result);
    }

    //取回竞标宝物响应
    public void OnResponseSmartEarnGetBackGoods(ISFSObject result)
    {
        Transform easyearnIng = transform.FindChild("EasyEarn_UI").FindChild("EasyEarnIng_UI");
        easyearnIng.GetComponent<YZEasyEarnIng_UI>().OnResponseGetBackGoods(result);
    }

    public IEnumerator SetWeakGuide()
    {
        // The guide runs only when the weak guide is active and the player is new.
        if (!WeakGuide.isWeakGuide || !GameDate.isNewPlay)
        {
            yield break;
        }
        // Each pass waits half a second, so the loop checks the guide twice per second.
        yield return new WaitForSeconds(0.5f);

        Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
        WeakGuide w = weak_.GetComponent<WeakGuide>();
        eWeakGuideType type = WeakGuide.weakType;
        switch (type)
        {
            case eWeakGuideType.eWeak_8://商队
                Transform sd_ = transform.FindChild("Shangdui_UI");
                // If the caravan panel is closed the arrow is hidden and the state reset, so
                // reopening the panel places the arrow again.
                if (sd_ == null)
                {
                    w.SetArrowEnable(false);
                    setps = -1;
                    break;
                }

                // The arrow is placed once per cycle, and later passes only watch whether it has
                // been hidden.
                if (setps != 0)
                {
                    w.SetArrow(sd_.FindChild("Select_UI/Send_btn").position, w.strDes[18], eArrowType.left);
                    setps = 0;
                }
                else
                {
                    // When the arrow has been turned off, the state resets so the next pass places
                    // it again.
                    if (w.arrow.active == false)
                    {
                        setps = -1;
                    }
                }
                break;
            // Any other guide type ends the loop without a restart.
            default:
                yield break;
        }
        // The coroutine restarts itself to run the next pass.
        StartCoroutine(SetWeakGuide());
    }
}
