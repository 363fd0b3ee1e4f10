/*
 * Routes a button click by its configured type. Items notify ChooseServer two levels up by their
 * own name, confirm turns loading on and then confirms, and notice opens the Notice panel.
 */
using UnityEngine;

public class ChooseServerClick : MonoBehaviour 
{
    public _Type m_Type = _Type.none;
    public enum _Type
    {
        none,
        item,
        confirm,
        notice,
    }

    void OnClick()
    {
        switch (m_Type)
        {
			case _Type.item:
				(transform.parent.parent as Transform).SendMessage("ClickItem", transform.name);
				break;
			case _Type.confirm:
				_System.netWorld.SetLoading(true);
				(transform.parent as Transform).SendMessage("ClickConfirm");
				break;
			case _Type.notice:
				transform.parent.parent.FindChild("Notice").gameObject.SetActiveRecursively(true);
				NoticeManager.notice_on = true;
				break;
			default:
                break;
        }
    }
}
