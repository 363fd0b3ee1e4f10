/*
 * Shows a tooltip for the equipment saved by whichever of the Ground, SBF or YST screens is open,
 * then removes itself. Awake sets the Tip layer and starts SetDesTime, which fills the labels from
 * that screen's equip_save, waits three seconds, clears equip_save and destroys the window. A
 * press stops the countdown and a release restarts it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class windowmanager : MonoBehaviour {
	public UILabel name;
	public UILabel info;
	public Transform area;
	public UILabel shuxing;
	public UILabel lv;
	[SerializeField]
	private Transform line;
	[SerializeField]
	private Transform bg;
	public int bg_size;
	[SerializeField]
	private BoxCollider box;
	public int fontsize = 24;
	/// <summary>
	/// Shared by all instances: each new window starts where the last one was when it was released
	/// or closed.
	/// </summary>
	static Vector3 pos = new Vector3(0,117,-200);
	private bool isClicking;
	/// <summary>
	/// setInfo fills the labels only once per window, because SetDesTime runs again on every
	/// release and calls it again.
	/// </summary>
	private bool have_setInfo;
	void Awake(){
		UISystemManager.uiManager.setlayer (transform,GameLayer.Tip);
		StartCoroutine(SetDesTime());
	}
	// Use this for initialization
	void Start () {
		transform.localPosition = pos;
	}
	void LateUpdate(){
		// A release is a mouse-up or the end of a single-tap touch; it saves the position and
		// restarts the countdown, so the window lasts three seconds after the last release.
		if(UnityEngine.Input.GetMouseButtonUp(0) || (UnityEngine.Input.touchCount == 1 && UnityEngine.Input.GetTouch(0).tapCount == 1 && UnityEngine.Input.GetTouch(0).phase == TouchPhase.Ended))
		{
			pos = transform.localPosition;
			isClicking = false;
			StartCoroutine(SetDesTime());
		}
		else if(UnityEngine.Input.GetMouseButtonDown(0) || (UnityEngine.Input.touchCount == 1 && UnityEngine.Input.GetTouch(0).tapCount == 1  && UnityEngine.Input.GetTouch(0).phase == TouchPhase.Began))
		{
			isClicking = true;
			// Stopping the coroutines halts the pending destroy while the pointer is held down.
			StopAllCoroutines();
		}
	}
	
	public IEnumerator SetDesTime () {
		// If none of the three screens is open, no info is set and the window is destroyed at
		// once.
		if(UISystemManager.uiManager.transform.FindChild("Ground"))
		{
			setInfo(UISystemManager.uiManager.gdUI.equip_save);
			yield return new WaitForSeconds(3);
			UISystemManager.uiManager.gdUI.equip_save = null;
			
		}else if(UISystemManager.uiManager.transform.FindChild("SBF"))
		{
			setInfo(UISystemManager.uiManager.sbfUI.equip_save);
			yield return new WaitForSeconds(3);
			UISystemManager.uiManager.sbfUI.equip_save = null;
		}else if(UISystemManager.uiManager.transform.FindChild("YST"))
		{
			setInfo(UISystemManager.uiManager.ystUI.equip_save);
			yield return new WaitForSeconds(3);
			UISystemManager.uiManager.ystUI.equip_save = null;
		}
		pos = transform.localPosition;
		UISystemManager.uiManager.DestroyResources(transform.gameObject);
	}
	public void setInfo(CitemInfo equip)
	{
		if(have_setInfo == true)
		{
			return ;
		}
		// The name label shows the quality colour prefix, the item name, a [000000] tag, and for
		// subtypes 1 to 7 the weapon kind.
		string color = _System.pubElemt.GetQuali_Color(equip.quality);
		name.text = color + equip.name.ToString() + "[000000]" + change_weapon(equip.subtype);
		info.text = equip.tooDesc;
		// Type 0, which covers subtypes above 11, matches no case, so shuxing keeps its previous
		// text.
		int bb_type = get_bb_equip_type(equip);
		switch(bb_type)
		{
		case 1:
			shuxing.text = "攻击[00aeef]+" + equip.attack;
			break;
		case 2:
			shuxing.text = "防御[00aeef]+" + equip.defense;
			break;
		case 3:
			shuxing.text = "血量[00aeef]+" + equip.life;
			break;
		case 4:
			// fight_speed is shown as a percentage: 0.5 becomes 50%.
			shuxing.text = "战意[00aeef]+" + equip.fight_speed*100+"%";
			break;
		}
		lv.text = "Lv" + equip.strengthenLevel;
		// count is the index of the next free row in area. Row 0 is left alone, the fengmo row
		// takes row 1 when present, and that pushes the socket row to row 2.
		int count = 1;
		string fm = fengmovalue(equip.fengmoValues);
		if(fm != string.Empty)
		{
			fm = fm + "  (" + equip.fengmoLevel + "阶)";
			Transform area_1 = area.GetChild(count);count++;
			area_1.FindChild("title").GetComponent<UILabel>().text = "封魔:";
			area_1.FindChild("value").GetComponent<UILabel>().text = fm;
		}
		int holecount = 0;
		if(equip.holeCount >0)
		{
			Transform area_3 = area.GetChild(count);
			area_3.FindChild("title").GetComponent<UILabel>().text = "玉石:";
			UILabel ystvalue  = area_3.FindChild("value").GetComponent<UILabel>();
			string youshi_value = string.Empty;
			holecount = equip.holeCount;
			for(int i =0  ; i< holecount ;i++)
			{
				if(equip.holes[i] != null)
				{
					youshi_value += "[6C6C6C]孔" + (i+1) + "[-]  " + sub_plus(equip.holes[i].tooDesc)+ "(" + equip.holes[i].name + ")[-]\n";
				}else
				{
					youshi_value += "[6C6C6C]孔" + (i+1) + "[-]  未镶嵌\n";
				}
			}
			ystvalue.text = youshi_value;
		}
		// Each socket beyond the first lowers line and info by fontsize and makes bg taller by the
		// same amount. For example, three sockets at fontsize 24 give 48, plus bg_size when the
		// fengmo row is shown.
		if(holecount > 0)
		{
			holecount = holecount - 1;
			int t=0;
			if(count == 2)
			{
				t += bg_size;
			}
			Vector3 v3 = line.localPosition;
			line.localPosition = new Vector3(v3.x,v3.y - holecount*fontsize - t , v3.z);
			Transform name_tran = info.transform;
			v3 = name_tran.localPosition;
			name_tran.localPosition = new Vector3(v3.x,v3.y - holecount*fontsize - t, v3.z);
			// A description longer than 17 characters adds one more fontsize to the bg height
			// only, not to the line or info shift.
			if(info.text.Length >17)
			{
				t += fontsize;
			}
			v3 = bg.localScale;
			bg.localScale = new Vector3(v3.x,v3.y + holecount*fontsize +t,v3.z);
			v3 = bg.localScale;
			box.size = v3;
			// When bg is taller than 149, the collider centre is set to y = 117 plus half the
			// excess; for example, a height of 197 gives 141.
			float cha = bg.localScale.y - 149;
			v3 = box.center;
			if(cha >0)
			{
				box.center = new Vector3(bg.localPosition.x , 117 + cha/2 , 0);
			}
		}
		
		// The panel is enabled only after every label and size has been set.
		GetComponent<UIPanel>().GetComponent<UIPanel>().enabled = true;
		have_setInfo = true;
	}
	/// <summary>
	/// Subtypes below 8 map to 1, 8 and 9 to 2, 10 to 3, 11 to 4, and anything else to 0.
	/// </summary>
	public int get_bb_equip_type(CitemInfo item)
	{
		if(item.subtype < 8)
		{
			return 1;
		}
		if(item.subtype < 10)
		{
			return 2;
		}
		if(item.subtype == 10)
		{
			return 3;
		}
		if(item.subtype == 11)
		{
			return 4;
		}
		return 0;
	}
	
	private string change_weapon(int i)
	{
		switch(i)
		{
		case 1:
			return "(剑)";
		case 2:
			return "(刀)";
		case 3:
			return "(大刀)";
		case 4:
			return "(长枪)";
		case 5:
			return "(扇)";
		case 6:
			return "(拳套)";
		case 7:
			return "(弓)";
		default:
			return string.Empty;
		}
	}
	string sub_plus(string des)
	{
		// Wraps the text from the first + onward in a colour tag; for example, "abc+5" becomes
		// "abc[00aeef]+5[-]".
		if(des == string.Empty || des == null)
		{
			return string.Empty;
		}
		else
		{
			int i = des.IndexOf("+");
			string str = des;
			str = str.Insert(i,"[00aeef]") + "[-]";
			return str;
		}
	}
	/// <summary>
	/// Only the first positive stat in this fixed order is shown, truncated to an int. An empty
	/// result means none, and setInfo then skips the fengmo row.
	/// </summary>
	string fengmovalue(CitemInfo fengmovalues)
	{
		string str = string.Empty;
		if(fengmovalues.life > 0)
		{
			str = "血量+[00aeef]" + (int)fengmovalues.life + "[-]";
		}else if(fengmovalues.attack>0)
		{
			str = "攻击+[00aeef]" + (int)fengmovalues.attack + "[-]";
		}else if(fengmovalues.defense>0)
		{
			str = "防御+[00aeef]" + (int)fengmovalues.defense + "[-]";
		}else if(fengmovalues.power >0)
		{
			str = "武力+[00aeef]" + (int)fengmovalues.power + "[-]";
		}else if(fengmovalues.command >0)
		{
			str = "统帅+[00aeef]" + (int)fengmovalues.command + "[-]";
		}else if(fengmovalues.intelligence >0)
		{
			str = "智力+[00aeef]" + (int)fengmovalues.intelligence + "[-]";
		}else if(fengmovalues.hitrate >0)
		{
			str = "命中+[00aeef]" + (int)fengmovalues.hitrate + "[-]";
		}else if(fengmovalues.critrate >0)
		{
			str = "暴击+[00aeef]" + (int)fengmovalues.critrate + "[-]";
		}else if(fengmovalues.dodgerate>0)
		{
			str = "闪避+[00aeef]" + (int)fengmovalues.dodgerate + "[-]";
		}else if(fengmovalues.fight >0)
		{
			str = "斗志+[00aeef]" + (int)fengmovalues.fight + "[-]";
		}else if(fengmovalues.fight_speed >0)
		{
			str = "斗志速度+[00aeef]" + (int)fengmovalues.fight_speed + "[-]";
		}
		return str;
	}
}
