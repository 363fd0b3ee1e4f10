/*
 * Shows one equipment item for three seconds: on Awake it fills the labels from the compare
 * window's equip_save, then waits, clears equip_save and that window's slot highlight, and
 * destroys its own object.
 */
using UnityEngine;
using System.Collections;

public class EquipShow : MonoBehaviour {
	public UILabel name;
	public UILabel info;
	public UILabel shuxing;
	public UILabel shitou;
	
	// Use this for initialization
	void Awake () {
		StartCoroutine (SetDesTime ());
	}
	
	void Start()
	{
		
	}
	
	public IEnumerator SetDesTime()
	{
		setInfo (UISystemManager.uiManager.visitCompareUI.equip_save);
		yield return new WaitForSeconds (3f);
		// The compare window may be gone after the three-second wait, so it is only touched if
		// still present.
		if (UISystemManager.uiManager.visitCompareUI != null)
		{
			UISystemManager.uiManager.visitCompareUI.equip_save = null;
			UISystemManager.uiManager.visitCompareUI.ResetChooseState();
		}
		UISystemManager.uiManager.DestroyResources (this.transform.gameObject);
	}
	
	public void setInfo(CitemInfo equip)
	{
		string quality = _System.pubElemt.GetQuali_Color (equip.quality);
		name.text = quality + equip.name;
		info.text = equip.tooDesc;
		
		// For example, subtype 9 maps to 2 and shows the defense line; a result of 0 leaves
		// shuxing unchanged.
		int bb_equip_type = get_bb_equip_type(equip);
		switch(bb_equip_type){
		case 1:
			shuxing.text = "攻击+" + equip.attack;
			break;
		case 2:
			shuxing.text = "防御+" + equip.defense;
			break;
		case 3:
			shuxing.text = "血量+" + equip.life;
			break;
		case 4:
			shuxing.text = "斗志+" + equip.fight;
			break;
		}

		// Each non-null socket adds one line, with a newline only before the second and later
		// entries.
		if (equip.holeCount > 0) {
			shitou.text = string.Empty;
			for (int i = 0; i < equip.holeCount; i++) {
				if (equip.holes [i] != null) {
					shitou.text += (shitou.text == string.Empty ? "" : "\n") + equip.holes [i].tooDesc + "(" + equip.holes [i].name + ")";
				}
			}
		} else {
			shitou.text = string.Empty;
		}

	}
	
	public int get_bb_equip_type(CitemInfo item)
	{
		if (item.subtype < 8) {
			return 1;
		}else if (item.subtype < 10) {
			return 2;
		}else if (item.subtype == 10) {
			return 3;
		}else if (item.subtype == 11) {
			return 4;
		}
		return 0;
	}	
}
