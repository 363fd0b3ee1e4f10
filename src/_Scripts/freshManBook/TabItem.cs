/*
 * Registers itself with its TabManager_loadOnly in Awake and forwards clicks to it by tab index.
 */
using UnityEngine;

/// <summary>
/// 只能安装 不做任何操作
/// </summary>
public class TabItem_loadOnly : MonoBehaviour 
{
    public enum ParentPos
    {
        parent=0,
        grandparent=1
    }

	public TabManager_loadOnly root;
	public int tab_index = -1;
	public string Resource;
	public string Handler;
	// Use this for initialization
	void Awake () 
	{
		// root must be assigned before Awake; registering here runs before any Start.
		root.SetItem(tab_index,this,Resource,Handler);
	}

	void Start () 
	{

	} 

	#region for_button clic
	public void OnClick()
	{
		root.ClickItem(tab_index);
	}
	#endregion
}
