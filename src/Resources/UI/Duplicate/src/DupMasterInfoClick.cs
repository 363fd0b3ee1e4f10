/*
 * Routes an NGUI OnClick to a handler chosen by m_type, finding the target component a fixed
 * number of levels up, so each button must sit at the depth its type expects.
 */
using UnityEngine;

public class DupMasterInfoClick : MonoBehaviour 
{
    
	public enum ClickType
    {
        none,
        battle,
        info_close,
        show_item,
        confirm_ok,
        confirm_cancel,
    }

    public ClickType m_type;

    void OnClick()
    {
        switch (m_type)
        {
            case ClickType.battle:
                this.transform.parent.GetComponent<DupMasterInfo>().Battle();
                break;
            case ClickType.info_close:
                this.transform.parent.GetComponent<DupMasterInfo>().Close();
                break;
            case ClickType.show_item:
                // Passes this object's own name, which must be ITEM_PREP plus an index for
                // ClickItem to parse.
                this.transform.parent.parent.parent.GetComponent<DupMasterInfo>().ClickItem(this.transform.name);
                break;
            case ClickType.confirm_ok:
                this.transform.parent.parent.GetComponent<InnerCity>().ConfirmBoxOk();
                // The parent is the confirm box itself; it is destroyed after
                // InnerCity.ConfirmBoxOk runs.
                Destroy(this.transform.parent.gameObject);
                break;
            case ClickType.confirm_cancel:
                Destroy(this.transform.parent.gameObject);
                break;
            default:
                break;
        }
    }
}
