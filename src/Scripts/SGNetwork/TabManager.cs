/*
 * Holds up to MAX_ITEM tabs registered by TabItem, shows one at a time and loads its resource as a
 * child. Start opens start_tab. ClickItem swaps the highlight children and calls ShowUI while
 * m_curPos still names the old tab, so that tab's resource can be destroyed. It then records the
 * new index and sends the tab's handler name to this GameObject.
 */
using UnityEngine;

public class TabManager : MonoBehaviour
{
	public const int MAX_ITEM = 8;
	TabItem[] items = new TabItem[MAX_ITEM];
	string[] tab_resource = new string[MAX_ITEM];
	string[] tab_handler   = new string[MAX_ITEM];

	public int  start_tab = 0;
	public string root_path;
	public int  TabCount;
	int m_curPos = -1;

	void Awake ()
	{
				if (TabCount > 0) {
				}
	}
	
	/// <summary>
	/// Indices outside 0..TabCount-1 are ignored, which leaves that slot null.
	/// </summary>
	public void SetItem (int pos, TabItem item, string resource, string handler)
	{
		if (pos >= 0 && pos < TabCount) {
			items [pos] = item;
			tab_resource [pos] = resource;
			tab_handler [pos] = handler;
		}
	}

	void Start ()
	{
			ClickItem (start_tab);
	}
		
	public void ClickItem (int tabIndex)
	{
		if (m_curPos == tabIndex) {
			return;
		}	
        // Only the upper bound is checked. The item must be registered, and its children
        // bg_selected, icon_selected, text and icon_unselect are looked up by name.
        if ((tabIndex >= items.Length) || (tabIndex >= tab_resource.Length))
        {
            return;
        }
		UISprite tab_bg = items [tabIndex].transform.FindChild ("bg_selected").GetComponent<UISprite>();
        UISprite tab_icon_selected = items[tabIndex].transform.FindChild("icon_selected").GetComponent<UISprite>();
        UILabel tab_text = items[tabIndex].transform.FindChild("text").GetComponent<UILabel>();
        UISprite tab_icon_unselect = items[tabIndex].transform.FindChild("icon_unselect").GetComponent<UISprite>();
		
		UISprite oldsp = null;
		UISprite oldsp2 = null;
		UILabel oldlabel = null;
		UISprite oldspun = null;
		// m_curPos is -1 before the first click, so no old tab is unhighlighted then.
		if (m_curPos != -1 && m_curPos < items.Length) {
			oldsp = items [m_curPos].transform.FindChild ("bg_selected").GetComponent<UISprite> ();
            oldsp2 = items[m_curPos].transform.FindChild("icon_selected").GetComponent<UISprite>();
            oldlabel = items[m_curPos].transform.FindChild("text").GetComponent<UILabel>();
            oldspun = items[m_curPos].transform.FindChild("icon_unselect").GetComponent<UISprite>();
		}
		
		tab_bg.enabled = true;
        tab_icon_selected.enabled = true;
        tab_text.enabled = true;
		ShowUI (tabIndex);		
        tab_icon_unselect.enabled = false;
		if (m_curPos != -1 && m_curPos < items.Length) {
			oldsp.enabled = false;
            oldsp2.enabled = false;
            oldlabel.enabled = false;
            oldspun.enabled = true;
		}
		m_curPos = tabIndex;
		SendMessage (tab_handler [tabIndex], null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Example: moving from tab 0 to tab 2 destroys the child named tab_resource[0] through
	/// uiManager and loads tab_resource[2] from root_path under this transform. Reselecting the
	/// current pos skips the destroy.
	/// </summary>
	public void ShowUI(int pos)
	{
		if (pos >= tab_resource.Length) {
			return;		
		} 
		if (m_curPos != -1 && m_curPos != pos) {                     
			Transform oldObj = transform.FindChild(tab_resource[m_curPos]);
			if(oldObj != null)
            {
				UISystemManager.uiManager.DestroyResources(oldObj.gameObject);
			}

		}
		UISystemManager.uiManager.GetLoadUI (root_path, transform, tab_resource[pos], false);
	}
}
