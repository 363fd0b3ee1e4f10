/*
 * Passes the server's smart-earn pushes to the earning pages in the relay window. Nothing happens
 * unless EasyEarn_UI is under the relay window. The begin notice goes to YZSmartEarnUI on that
 * page. Every other command needs the EasyEarnIng_UI child, where the switch picks the matching
 * YZEasyEarnIng_UI handler.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/*
 * 驿站（Relay）赚银子：服务器推送
 *   推送的命令名没有写在代码里，按处理方法的名字取（和 Relay.smartEarnBuy → OnResponseSmartEarnBuy 一样）：
 *   smartEarnNotifyBegin → YZSmartEarnUI.OnResponseNotifyBegin；smartEarnUpdateMarketPrice, smartEarnUpdateLeaveCount,
 *   smartEarnEnd, smartEarnUpdateBidPrice, smartEarnNotifyHighestInNotYou, smartEarnNotifyUpdateNewBid →
 *   YZEasyEarnIng_UI 的同名 OnResponse*；拍卖倒计时到了要的 smartEarnGetBidInfo 返回下一件拍品（同 NotifyUpdateNewBid）
 *   赚银子页没开着时不处理
 */
public partial class NetWorld
{
    void SetSmartEarnPush(string cmd, ISFSObject result)
    {
        YZManager yz = UISystemManager.uiManager.yzUI;
        // yzUI may be null. The lookup is then skipped and easyEarn stays null.
        Transform easyEarn = yz == null ? null : yz.transform.FindChild("EasyEarn_UI");
        if (easyEarn == null)
        {
            return;
        }
        if (cmd == "Relay.smartEarnNotifyBegin")
        {
            easyEarn.GetComponent<YZSmartEarnUI>().OnResponseNotifyBegin();
            return;
        }
        // Apart from the begin notice, every push needs the in-progress market child. Without it,
        // the push is dropped.
        Transform ing = easyEarn.FindChild("EasyEarnIng_UI");
        if (ing == null)
        {
            return;
        }
        YZEasyEarnIng_UI market = ing.GetComponent<YZEasyEarnIng_UI>();
        switch (cmd)
        {
            case "Relay.smartEarnUpdateMarketPrice":
                market.OnResponseUpdateMarketPrice(result);
                break;
            case "Relay.smartEarnUpdateLeaveCount":
                market.OnResponseUpdateLeaveCount(result);
                break;
            case "Relay.smartEarnEnd":
                market.OnResponseEnd(result);
                break;
            case "Relay.smartEarnUpdateBidPrice":
                market.OnResponseUpdateBidPrice(result);
                break;
            case "Relay.smartEarnNotifyHighestInNotYou":
                market.OnResponseNotifyHighestInNotYou(result);
                break;
            // Response also sends smartEarnNotifyUpdateNewBid and smartEarnGetBidInfo here.
            // Neither has its own case, so both go to OnResponseNotifyUpdateNewBid.
            default:
                market.OnResponseNotifyUpdateNewBid(result);
                break;
        }
    }
}
