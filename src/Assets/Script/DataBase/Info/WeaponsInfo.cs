/*
 * Row type for weaponinfo, keyed by the string weaponInfo from column weaponindex. WeaponsList
 * reads type and ModA from it.
 */
using UnityEngine;
[System.Serializable]
public class WeaponsInfo {
	
	[ColumnMapping("weaponindex")]
	public string weaponInfo;
	
	[ColumnMapping("weapontype")]
	public int type;
	
	[ColumnMapping("weaponmodnameA")]
	public string ModA;
	
	[ColumnMapping("weaponmodnameB")]
	public string ModB;
}
