/*
 * Registers one tab with its TabManager in Awake and forwards clicks to it as tab_index. The
 * registration is dropped unless tab_index is within root.TabCount.
 */
using UnityEngine;

public class TabItem : MonoBehaviour
{
	public enum ParentPos
	{
		parent,
		grandparent
	};

	public TabManager root;
	public string Resource;	
	public string Handler;
	public  int tab_index = -1;

	void Awake () {

		root.SetItem(tab_index, this, Resource, Handler);
	}

	// Use this for initialization
	void Start () {
	
	}


	void OnClick ()
	{
		root.ClickItem(tab_index);
	}
}
