/*
 * Moves the selection frame onto the clicked cell, shows the given text and tells the bag which
 * cell is selected. The frame and the label are each optional.
 */
using UnityEngine;

/*
 * 背包格子的父物体：点中一个格子（UIBagClick）时选中它，并在详情里显示它的说明
 */
public class UIItemStorage : MonoBehaviour
{
    public Transform m_select;      //选中框
    public UILabel m_labelDes;      //物品详情

    public void SetInitInfo(Transform item, string des)
    {
        if (m_select != null)
        {
            m_select.localPosition = item.localPosition;
            m_select.gameObject.SetActiveRecursively(true);
        }
        if (m_labelDes != null)
        {
            m_labelDes.text = des;
        }
        UISystemManager.uiManager.bagUI.SetCurSelect(item);
    }
}
