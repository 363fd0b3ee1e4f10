/*
 * Keeps up to eight tab buttons and, for the selected tab, loads that tab's UI resource under a
 * parent transform, destroying the resource of the tab being left. SetItem registers each slot's
 * button, resource name and handler. Start turns every registered tab to its unselected look, then
 * opens start_tab. ClickItem swaps the sprites of the old and new tabs and calls ShowUI before it
 * updates m_curPos.
 */
using UnityEngine;

public class TabManager_loadOnly : MonoBehaviour
{
    private const int MAX_ITEM = 8;
    private const string BG_SELECTED = "tab_bg_sel";
    private const string BG_UNSELECT = "tab_bg_unsel";
    private const string TEXT_SEL = "string_sel";
    private const string TEXT_UNSEL = "string_unsel";
    public string[] iconNames = new string[] { "" };
    /// <summary>
    /// Slots are indexed by tab position and only the first TabCount are used, so TabCount must be
    /// set, at most MAX_ITEM, before SetItem can fill them.
    /// </summary>
    TabItem_loadOnly[] items = new TabItem_loadOnly[MAX_ITEM];
    string[] tab_resource = new string[MAX_ITEM];
    string[] tab_handler = new string[MAX_ITEM];
    public bool lock_first_click = false;
    public int start_tab = 0;
    public string root_path;
    public int TabCount = 0;
    public Transform parent;
    /// <summary>
    /// A value of -1 means no tab is open yet, so ClickItem deselects nothing and ShowUI destroys
    /// nothing.
    /// </summary>
    int m_curPos = -1;
    bool m_bInited = false;

    public void SetItem(int pos, TabItem_loadOnly item, string resource, string handler)
    {
        if (pos >= 0 && pos < TabCount)
        {
            items[pos] = item;
            tab_resource[pos] = resource;
            tab_handler[pos] = handler;
        }
    }


    void Start()
    {
        if (parent == null)
            parent = this.transform;
        Clear();
        ClickItem(start_tab);
        m_bInited = true;
    }

    public void Clear()
    {

        for (int i = 0; i < TabCount; ++i)
        {

            if (items[i] != null && items[i].transform != null)
            {
                Transform t = items[i].transform;
                switchOnOff(t, false);
            }
        }
    }

    /// <summary>
    /// The tab transform needs children named by the four constants, each with a UISprite; on shows
    /// the selected pair and hides the unselected pair.
    /// </summary>
    public void switchOnOff(Transform tran, bool on)
    {
        tran.FindChild(BG_SELECTED).GetComponent<UISprite>().enabled = on;
        tran.FindChild(BG_UNSELECT).GetComponent<UISprite>().enabled = !on;
        tran.FindChild(TEXT_SEL).GetComponent<UISprite>().enabled = on;
        tran.FindChild(TEXT_UNSEL).GetComponent<UISprite>().enabled = !on;
    }

    public void ClickItem(int tabIndex)
    {
        // Clicking the open tab again does nothing, so its UI is not reloaded.
        if (m_curPos == tabIndex)
            return;

        // Until Start has finished, the requested tab is also stored as start_tab.
        if (!m_bInited)
            start_tab = tabIndex;

        if (tabIndex >= items.Length || tabIndex >= tab_resource.Length)
        {
            return;
        }

        if (m_curPos != -1)
        {
            Transform t = items[m_curPos].transform;
            switchOnOff(t, false);
        }

        Transform t1 = items[tabIndex].transform;
        switchOnOff(t1, true);

        // ShowUI runs before m_curPos changes because it reads m_curPos to find the outgoing tab's
        // resource.
        ShowUI(tabIndex);
        m_curPos = tabIndex;

    }

    public void ShowUI(int pos)
    {
        if (pos >= tab_resource.Length)
            return;
        // The outgoing UI is found only if a direct child of parent carries its resource name.
        if (m_curPos != -1 && m_curPos != pos && tab_resource[m_curPos] != null && tab_resource[m_curPos] != "")
        {
            Transform t = parent.FindChild(tab_resource[m_curPos]);
            if (t != null)
            {
                UISystemManager.uiManager.DestroyResources(t.gameObject);
            }
        }
        // A tab with a null or empty resource changes only its sprites and loads nothing.
        if (tab_resource[pos] != null && tab_resource[pos] != "")
        {
            UISystemManager.uiManager.GetLoadUI(root_path, parent, tab_resource[pos], false);
        }


    }
}
