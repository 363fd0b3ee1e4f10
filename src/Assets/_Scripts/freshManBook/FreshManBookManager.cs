/*
 * Stores a jump icon type and switches tabs by clicking the named child's TabItem_loadOnly.
 */
using UnityEngine;

public class FreshManBookManager : MonoBehaviour
{
    /// <summary>
    /// 强化界面的按钮索引
    /// 强化:0 淬炼:1
    /// </summary>
	public enum jumpSprite
	{
		strengthen,
		cast,
	}

	public jumpSprite jumpType; //跳转图标类型
    void CloseUI()
    {
    }
	public void change_tab(string name)
	{
		// The named child must exist and carry a TabItem_loadOnly.
		Transform t = transform.FindChild(name);
		TabItem_loadOnly p_s = t.GetComponent<TabItem_loadOnly>();
		p_s.OnClick();
	}
}
