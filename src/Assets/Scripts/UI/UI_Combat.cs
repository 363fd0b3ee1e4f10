/*
 * Shows one combat unit's stats: its name coloured by quality, skill, level, HP and morale, with
 * scaled bars. The popup destroys itself one second after Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ComBat : MonoBehaviour {
	[SerializeField]
	private UILabel name;
	[SerializeField]
	private UILabel skillName;
	[SerializeField]
	private UILabel level;
	[SerializeField]
	private UILabel t_blood;	
	[SerializeField]
	private UILabel t_moral;
	[SerializeField]
	private UISprite blood;
	[SerializeField]
	private UISprite moral;

	/// <summary>
	/// Bloods pos. {0-1(HP%),y-1?,z-0}
	/// </summary>
	[SerializeField]
	private Vector3 bloodPos;
	/// <summary>
	/// Morals pos. {0-1(MP%),y-1?,z=0}
	/// </summary>
	[SerializeField]
	private Vector3 moralPos;

	public void SetComBatInfo(CurrentBattleRoleInfo _info)
	{
		// The colour table is indexed by quality-1, so quality 1 uses the first entry.
		name.text = _System.pubElemt.GetCol()[_info.quality-1]+_info.name;
		skillName.text = _info.skillName;
		level.text = "LV"+_info.level.ToString();
		// HP is clamped to the range 0 to mxBlood and morale to 0 to 100, and the clamped values
		// are written back into _info.
		if(_info.curBlood>_info.mxBlood)
		{
			_info.curBlood = _info.mxBlood;
		}else if(_info.curBlood<0)
		{
			_info.curBlood = 0;
		}
		t_blood.text = _info.curBlood.ToString()+"/"+_info.mxBlood.ToString();
		if(_info.curMorale>100)
		{
			_info.curMorale = 100;
		}else if(_info.curMorale<0)
		{
			_info.curMorale = 0;
		}
		t_moral.text = _info.curMorale.ToString("F0")+"/100";
		// Each bar's x scale is multiplied by its fraction. A bloodPos.x of 200 with 300 of 1200
		// HP gives 50.
		bloodPos.x *= (float)_info.curBlood / (float)_info.mxBlood;
		moralPos.x *= (float)_info.curMorale / 100f;
		blood.transform.localScale = bloodPos;
		moral.transform.localScale = moralPos;
	}

	private void Start()
	{
		StartCoroutine(DeleteItself());
	}

	IEnumerator DeleteItself()
	{
		// Waits one second, then removes the popup.
		yield return new WaitForSeconds(1);
		Destroy(transform.gameObject);
	}
}
