/*
 * Hosts the money-earning area: on each page response it clears its children and builds either the
 * running screen or the waiting page.
 */
using Sfs2X.Entities.Data;
using UnityEngine;

//赚钱界面管理
public class YZSmartEarnUI : MonoBehaviour
{
    public YZSmartEarnUI() { }
    
    //响应返回页面内容
    public void OnResponseGetSmartEarnPage(ISFSObject result)
    {
        // Old content is removed before the new page is built.
        DeleteChild();
        //判断当前赚银子状态
        bool isRunning = result.GetBool("running");
        // The running flag chooses between the live screen, which is given the whole result, and
        // the waiting page with its start and end times.
        if (isRunning)
        {
            Transform easyEarnIng = UIManager.CreateAssestUnique("UI/YZ/EasyEarnIng_UI", string.Empty, transform);
            easyEarnIng.GetComponent<YZEasyEarnIng_UI>().SetDataFromSfs(result);
        }
        else
        {
            Transform showPage = UIManager.CreateAssestUnique("UI/YZ/EasyEarnShow_UI", string.Empty, transform);
            //开始时间
            showPage.FindChild("BeginTime").GetComponent<UILabel>().text = result.GetUtfString("beginTime");
            //结束时间
            showPage.FindChild("LastTime").GetComponent<UILabel>().text = result.GetUtfString("lastTime");
        }
    }

    //等待开始界面处于打开状态且当前无赚银子活动则向服务器请求活动信息
    public void OnResponseNotifyBegin()
    {
        // A new page is requested only while the waiting page is open.
        Transform showPage = transform.FindChild("EasyEarnShow_UI");
        if (showPage != null)
        {
            //发送数据
            _System.netWorld.SendQuestionScenceInfo("Relay.getSmartEarnPage", false);
        }
    }

    /// <summary>
    /// Destroys every child of this panel.
    /// </summary>
    private void DeleteChild()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform c = transform.GetChild(i);
            if (c)
            {
                Destroy(c.gameObject);
            }
        }
    }
}
