using UnityEngine;

/// <summary>
/// 军团战交战页（Armywar/Waring_UI）：选择对手
/// </summary>
public class ArmywarWaringUI : MonoBehaviour {

    //选中的对手（列表项名）
    public string chooseItem = string.Empty;

    [SerializeField]
    Transform list;

    public void ClickChooseItem(string _name)
    {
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
