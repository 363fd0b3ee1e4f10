/*
 * Forwards clicks in the hero comparison window to the compare manager. The inspector-set
 * m_clickType chooses the action: hero rows, equipment slots, or the Close button by name.
 */
using UnityEngine;

public class VisitCompareClick : MonoBehaviour {

	public enum EuqipType
	{
		/// <summary>
		/// These values are passed as the index into CompareInfo.equipments, whose slots 1 to 4 are
		/// filled.
		/// </summary>
		WEAPON = 1,
		ARMOR = 2,
		TRINKET1 = 3,
		TRINKET2 = 4
	}

	public enum ClickType
	{
		EQUIP_ME,
		EQUIP_OTHER,
		HERO_ITEM,
		OTHERS
	}

	public EuqipType m_equipType;
	public ClickType m_clickType;

	void OnClick()
	{
		string name = transform.name;
		if (m_clickType == ClickType.HERO_ITEM)
		{
			int preLen = VisitCompareManager.ITEM_PREP.Length;
			// Everything after the prefix is parsed, so Item_12 gives 12; the side comes from the
			// grandparent's name, and any other name does nothing.
			int pos = System.Convert.ToInt32(name.Substring(preLen, name.Length - preLen));
			if (transform.parent.parent.name == VisitCompareManager.ME)
			{
				UISystemManager.uiManager.visitCompareUI.ClickItem(pos, true);
			}
			else if (transform.parent.parent.name == VisitCompareManager.HIM)
			{
				UISystemManager.uiManager.visitCompareUI.ClickItem(pos, false);
			}
			return;
		}

		if (m_clickType == ClickType.EQUIP_ME || m_clickType == ClickType.EQUIP_OTHER)
		{
			bool self = m_clickType == ClickType.EQUIP_ME ? true : false;
			UISystemManager.uiManager.visitCompareUI.ClickEquipment((int)m_equipType, self, this.transform);
			return;
		}

		switch (name)
		{
		case "Close":
			UISystemManager.uiManager.visitCompareUI.ClickClose();
			break;
		default:
			break;
		}
	}
}
