/*
 * Shows a bag slot's details on click. If the sprite child named by item is enabled, this slot and
 * the text from SetItemDes are passed to the parent's UIItemStorage.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class UIBagClick : MonoBehaviour 
{
	// 属性
	public string itemCount = null;
	public string isHave = null;
    public string isNew = null;
	public string item = null;
    private string itemDes = string.Empty;

	public void SetItemDes(string _des)
	{
		itemDes = _des;
	}

	// 展示物品详细信息
	private void Replace()
	{
		UIItemStorage temp = transform.parent.GetComponent<UIItemStorage>();
        temp.SetInitInfo(transform, itemDes);
	}

    //物品可见时展示详情
    private void OnClick()
    {
        if(transform.FindChild(item).GetComponent<UISprite>().enabled == true)
        {
            Replace();
        }
    }
}
