/*
 * Drives the bag screen as a request-and-reply loop. GetBagList asks for one tab, and its reply
 * feeds SetBagList, which rebuilds m_goodsList and redraws the grid. Grid children and m_goodsList
 * share indexes, so m_curSelect is both the selected cell's sibling index and its list index.
 * Sell, use and compound all act on that selection. Use and compound send requests whose replies
 * return through SetUseTool, SetCompoundInfo and SetCompoundTool, and the last of these
 * re-requests the whole tab.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

/*
 * 背包界面（UI 根下的 "Bag"，uiManager.bagUI）
 *   打开时和点标签页（UIClickEvent）时 GetBagList 请求该类道具（Tool.getList），返回后 SetBagList 填格子
 *   格子在 m_grid 下（UIBagClick，格子的父物体挂 UIItemStorage），点格子选中（SetCurSelect）
 *   出售（SellComfirmDlg）读当前选中的物品，合成（CompoundConfirmDlg，背包的子物体）确认后发 Tool.compoundTool
 *   出售、使用、合成按钮（UIButtonMessage）对当前选中的物品：出售框、合成框从 UI/Bag/ 载入到背包下
 */
public class BagManager : MonoBehaviour
{
    public enum ToolType
    {
        equitment,  //装备
        tool,       //道具
        material,   //材料
        jewel,      //玉石
    }

    public class GoodsInfo
    {
        public string toolIndexName;
        public int count;
        public int myToolId;
    }

    public Transform m_grid;        //格子的父物体

    /// <summary>
    /// Remembered so a compound reply can reload the same tab.
    /// </summary>
    ToolType m_curType = ToolType.equitment;
    ArrayList m_goodsList = new ArrayList();    //当前标签页的物品 GoodsInfo，按格子顺序
    /// <summary>
    /// -1 means nothing is selected; it is reset whenever the list is rebuilt.
    /// </summary>
    int m_curSelect = -1;

    void Start()
    {
        GetBagList(m_curType);
    }

    //请求一类道具
    public static void GetBagList(ToolType _type)
    {
        // The method is static so it works even without an open bag; the tab is only recorded when
        // the bag UI exists.
        BagManager bag = UISystemManager.uiManager.bagUI;
        if (bag != null)
        {
            bag.m_curType = _type;
        }
        SFSObject param = new SFSObject();
        // The enum's position is the wire value: equitment 0, tool 1, material 2, jewel 3.
        param.PutInt("type", (int)_type);
        _System.netWorld.Sendqestion(Constants.Tool_getList, param);
    }

    //Tool.getList 返回：toolList [{myToolId, toolIndexName, count}]
    public void SetBagList(ISFSObject result)
    {
        // The list is replaced rather than merged, so items from the previous tab disappear.
        m_goodsList.Clear();
        ISFSArray list = result.GetSFSArray("toolList");
        for (int i = 0; i < list.Count; i++)
        {
            ISFSObject obj = list.GetSFSObject(i);
            GoodsInfo info = new GoodsInfo();
            info.myToolId = obj.GetInt("myToolId");
            info.toolIndexName = obj.GetUtfString("toolIndexName");
            info.count = obj.GetInt("count");
            m_goodsList.Add(info);
        }
        // Indexes may now point to different items, so the old selection is dropped.
        m_curSelect = -1;
        ShowList();
    }

    void ShowList()
    {
        // Cell i shows item i, and cells past the end of the list have their icon and count
        // hidden.
        for (int i = 0; i < m_grid.childCount; i++)
        {
            UIBagClick cell = m_grid.GetChild(i).GetComponent<UIBagClick>();
            if (cell == null)
            {
                continue;
            }
            UISprite icon = cell.transform.FindChild(cell.item).GetComponent<UISprite>();
            UILabel count = cell.transform.FindChild(cell.itemCount).GetComponent<UILabel>();
            if (i < m_goodsList.Count)
            {
                GoodsInfo info = (GoodsInfo)m_goodsList[i];
                Tools tool = _System.dateBase.toolinfo[info.toolIndexName];
                icon.spriteName = tool.tu_name;
                icon.enabled = true;
                // A count of 1 shows no number: 1 shows blank, while 5 shows "5".
                count.text = info.count > 1 ? info.count.ToString() : string.Empty;
                count.enabled = true;
                // quality starts at 1, so quality 1 uses colour entry 0; the NGUI colour prefix is
                // closed by [-].
                cell.SetItemDes(_System.pubElemt.GetCol()[tool.quality - 1] + tool.name + "[-]\n" + tool.desc);
            }
            else
            {
                icon.enabled = false;
                count.enabled = false;
            }
        }
    }

    //点中的格子（UIItemStorage）
    public void SetCurSelect(Transform item)
    {
        m_curSelect = -1;
        // Only cells that hold an item can be selected; clicking an empty cell leaves m_curSelect
        // at -1.
        for (int i = 0; i < m_grid.childCount && i < m_goodsList.Count; i++)
        {
            if (m_grid.GetChild(i) == item)
            {
                m_curSelect = i;
            }
        }
    }

    public GoodsInfo GetCurSelectInfo()
    {
        if (m_curSelect < 0 || m_curSelect >= m_goodsList.Count)
        {
            return null;
        }
        return (GoodsInfo)m_goodsList[m_curSelect];
    }

    //出售了 count 个当前选中的物品（Tool.sell 由出售框发出）
    public void SetSellData(int count)
    {
        GoodsInfo info = GetCurSelectInfo();
        if (info == null)
        {
            return;
        }
        // For example, selling 2 of 5 leaves 3. Selling all 5 removes the entry and shifts every
        // later item up one cell.
        info.count -= count;
        if (info.count <= 0)
        {
            m_goodsList.RemoveAt(m_curSelect);
            m_curSelect = -1;
        }
        // The grid is redrawn locally, without a new list request.
        ShowList();
    }

    //出售按钮：打开出售框
    void OnClickSell()
    {
        // With nothing selected, the button does nothing.
        if (GetCurSelectInfo() != null)
        {
            UISystemManager.uiManager.GetLoadUI(Constants.Bag, transform, "SellComfirmDlg");
        }
    }

    //使用按钮：使用一个选中的道具（Tool.useTool）
    void OnClickUse()
    {
        SendSelected(Constants.Tool_use);
    }

    //Tool.useTool 返回：用掉了一个
    public void SetUseTool(ISFSObject result)
    {
        // The reply is treated as a sale of one, so the same count and removal logic applies.
        SetSellData(1);
    }

    //合成按钮：先要合成信息（Tool.getCompoundInfo），返回后打开合成框
    void OnClickCompound()
    {
        SendSelected(Constants.Tool_getCompoundInfo);
    }

    //对选中的物品发请求（myToolId）
    void SendSelected(string cmd)
    {
        GoodsInfo info = GetCurSelectInfo();
        if (info == null)
        {
            return;
        }
        SFSObject param = new SFSObject();
        param.PutInt("myToolId", info.myToolId);
        _System.netWorld.Sendqestion(cmd, param);
    }

    //Tool.getCompoundInfo 返回：在背包下打开合成框，显示能合成多少
    public void SetCompoundInfo(ISFSObject result)
    {
        UISystemManager.uiManager.GetLoadUI(Constants.Bag, transform, "CompoundConfirmDlg");
        // This lookup right after GetLoadUI relies on the dialog being a direct child named
        // CompoundConfirmDlg.
        transform.FindChild("CompoundConfirmDlg").GetComponent<CompoundConfirmDlg>().SetInfo(result);
    }

    //Tool.compoundTool 返回：材料和合成出的物品数量变了，重新要这一类
    public void SetCompoundTool(ISFSObject result)
    {
        // The reply's contents are not read.
        GetBagList(m_curType);
    }

    //合成 count 个（合成框确认）
    public void ConfirmCompound(int count)
    {
        GoodsInfo info = GetCurSelectInfo();
        if (info == null)
        {
            return;
        }
        SFSObject param = new SFSObject();
        param.PutInt("myToolId", info.myToolId);
        param.PutInt("count", count);
        _System.netWorld.Sendqestion(Constants.Tool_compoundTool, param);
        // The dialog closes as soon as the request is sent, without waiting for the reply.
        CompoundConfirmDlg dlg = GetComponentInChildren<CompoundConfirmDlg>();
        if (dlg != null)
        {
            dlg.Close();
        }
    }
}
