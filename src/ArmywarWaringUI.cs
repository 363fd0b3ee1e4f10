/*
 * Fills the rival list on the war page with one copy of a template item per rival legion, naming
 * each copy by its legionId. It tracks which rival is chosen by swapping the sprite on each item's
 * kuang child. SetRivalList clears the choice, so ClickChooseItem starts from nothing after each
 * refresh.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/// <summary>
/// 军团战交战页（Armywar/Waring_UI）：选择对手
/// </summary>
public class ArmywarWaringUI : MonoBehaviour {

    //选中的对手（列表项名）
    public string chooseItem = string.Empty;

    [SerializeField]
    Transform list;

    [SerializeField]
    Transform item;//列表项模板

    //对手军团（legionId, legionName）：每个一项，以 legionId 为名
    public void SetRivalList(ISFSArray rivals)
    {
        // Walks backwards over the children and skips the template, which sits inside the list, so
        // only the copies are destroyed.
        for (int i = list.childCount - 1; i >= 0; i--)
        {
            if (list.GetChild(i) != item)
            {
                Destroy(list.GetChild(i).gameObject);
            }
        }
        chooseItem = string.Empty;
        for (int i = 0; rivals != null && i < rivals.Count; i++)
        {
            ISFSObject rival = rivals.GetSFSObject(i);
            GameObject o = Instantiate(item.gameObject) as GameObject;
            // Naming each copy by legionId lets SetKuang find it with FindChild from the name that
            // ClickChooseItem receives.
            o.name = rival.GetInt("legionId").ToString();
            o.transform.parent = list;
            o.transform.localScale = Vector3.one;
            o.transform.FindChild("legionName").GetComponent<UILabel>().text = rival.GetUtfString("legionName");
            o.SetActive(true);
        }
        list.GetComponent<UIGrid>().Reposition();
    }

    public void ClickChooseItem(string _name)
    {
        // Clicking the chosen item again does nothing; otherwise the old item gets btn_choose0 and
        // the new one btn_choose1.
        if (_name == chooseItem)
        {
            return;
        }
        SetKuang(chooseItem, "btn_choose0");
        SetKuang(_name, "btn_choose1");
        chooseItem = _name;
    }

    void SetKuang(string _name, string _sprite)
    {
        // An empty name, as after a refresh, means there is no item to change.
        if (list == null || _name == string.Empty)
        {
            return;
        }
        Transform item = list.FindChild(_name);
        if (item == null || item.FindChild("kuang") == null)
        {
            return;
        }
        item.FindChild("kuang").GetComponent<UISprite>().spriteName = _sprite;
    }
}
