/*
 * Tab bar like TabManager, but with Bg_Selected, Bg_Unselect, Icon and Text children and a
 * configurable parent for loaded resources. set_first changes only the highlight, and before Start
 * it also records start_tab, so callers can preset the opening tab. ClickItem adds loading the
 * tab's resource and sending its handler message. Start resets every tab, then either only
 * highlights start_tab (lock_first_click) or clicks it.
 */
using UnityEngine;

public class TabManager_h : MonoBehaviour
{
    private const int MAX_ITEM = 8;
    private const string BG_SELECTED = "Bg_Selected";
    private const string BG_UNSELECT = "Bg_Unselect";
    private const string ICON = "Icon";
    private const string TEXT = "Text";
    private const int ICON_SELECTED_X = -43;
    private const int ICON_UNSELECT_X = 16;

    /// <summary>
    /// When true, Start highlights the first tab without loading its resource or sending its
    /// handler.
    /// </summary>
    public bool lock_first_click = false;
	TabItem_h[] items = new TabItem_h[MAX_ITEM];
	string[] tab_resource = new string[MAX_ITEM];
	string[] tab_handler   = new string[MAX_ITEM];
	
	public int  start_tab = 0;
	public string root_path;
	public int  TabCount;
	int m_curPos = -1;

    public Transform parent;
    /// <summary>
    /// Set at the end of Start; until then set_first also rewrites start_tab.
    /// </summary>
    bool m_bInited = false;

	public void SetItem (int pos, TabItem_h item, string resource, string handler)
	{
		if (pos >= 0 && pos < TabCount) {
			items [pos] = item;
			tab_resource [pos] = resource;
			tab_handler [pos] = handler;
		}
	}
	
	/// <summary>
	/// Example: JumpManager calls set_first(2) before Start. m_curPos is -1, so tab 2 is
	/// highlighted and start_tab becomes 2. Start's Clear then unhighlights it, and ClickItem(2)
	/// highlights it again, loads its resource and sends its handler.
	/// </summary>
	void Start ()
	{
        if (parent == null)
        {
            parent = transform;
        }
        Clear();
        if (lock_first_click)
        {
            set_first(start_tab);
            // Set here because set_first never changes m_curPos.
            m_curPos = start_tab;
        }
        else
        {
            ClickItem(start_tab);
        }
        m_bInited = true;
	}

    public void Clear()
    {
        for (int i = 0; i < TabCount; i++)
        {
            if (items[i] != null && items[i].transform != null)
            {
                Transform item = items[i].transform;
                UISprite bgSelected = item.FindChild(BG_SELECTED).GetComponent<UISprite>();
                UISprite bgUnselect = item.FindChild(BG_UNSELECT).GetComponent<UISprite>();
                UILabel text = item.FindChild(TEXT).GetComponent<UILabel>();
                bgSelected.enabled = false;
                bgUnselect.enabled = true;
                text.enabled = false;
                // Icon x 16 is the unselected position; set_first moves the selected tab's icon to
                // -43.
                item.FindChild(ICON).localPosition = new Vector3(16, 0, -1);
            }
        }
    }

    public void set_first(int tabIndex)
    {
        if (m_curPos == tabIndex)
        {
            return;
        }
        if (!m_bInited)
        {
            start_tab = tabIndex;
        }
        if ((tabIndex >= items.Length) || (tabIndex >= tab_resource.Length))
        {
            return;
        }
        if (m_curPos != -1)
        {
            Transform item = items[m_curPos].transform;
            UISprite bgSelected = item.FindChild(BG_SELECTED).GetComponent<UISprite>();
            UISprite bgUnselect = item.FindChild(BG_UNSELECT).GetComponent<UISprite>();
            UILabel text = item.FindChild(TEXT).GetComponent<UILabel>();
            bgSelected.enabled = false;
            bgUnselect.enabled = true;
            text.enabled = false;
            item.FindChild(ICON).localPosition = new Vector3(16, 0, -1);
        }

        Transform item_2 = items[tabIndex].transform;
        UISprite bgSelected_2 = item_2.FindChild(BG_SELECTED).GetComponent<UISprite>();
        UISprite bgUnselect_2 = item_2.FindChild(BG_UNSELECT).GetComponent<UISprite>();
        UILabel text_2 = item_2.FindChild(TEXT).GetComponent<UILabel>();
        bgSelected_2.enabled = true;
        bgUnselect_2.enabled = false;

        text_2.enabled = true;
        item_2.FindChild(ICON).localPosition = new Vector3(-43, 0, -1);
    }
	
	public void ClickItem (int tabIndex)
	{
		if (m_curPos == tabIndex)
        {
			return;
		}

        // set_first runs before m_curPos changes, so it can unhighlight the old tab, and ShowUI
        // likewise needs the old index to destroy that tab's resource.
        set_first(tabIndex);
		ShowUI (tabIndex);		
	
		m_curPos = tabIndex;
		SendMessage (tab_handler [tabIndex], null, SendMessageOptions.DontRequireReceiver);
	}
	
	public void ShowUI(int pos)
	{
        if (pos >= tab_resource.Length)
        {
			return;		
		} 
		// A tab with a null or empty resource loads and destroys nothing, so clicking it only
		// moves the highlight and sends its handler.
		if (m_curPos != -1 && m_curPos != pos && tab_resource[m_curPos] != null && tab_resource[m_curPos] != string.Empty)
        {
            Transform oldObj = parent.FindChild(tab_resource[m_curPos]);
			if(oldObj != null)
            {
				UISystemManager.uiManager.DestroyResources(oldObj.gameObject);
			}
		}
        if (tab_resource[pos] != null && tab_resource[pos] != string.Empty)
        {
            UISystemManager.uiManager.GetLoadUI(root_path, parent, tab_resource[pos], false);
        }
	}
}
