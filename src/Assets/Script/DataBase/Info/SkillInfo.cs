/*
 * Row type for skillInfo: a row carries two magic, target and change sets, read from columns
 * ending in 1 and 2, plus a time and a BUFFID value.
 */
using UnityEngine;

[System.Serializable]
public class SkillInfo  {

	[ColumnMapping("roleID")]
	public int roleID;
	
	[ColumnMapping("rolename")]
	public string name;
	
	/// <summary>
	/// DataBase keys skillInfo by skillID, not roleID, so several rows may share one roleID. A
	/// repeated skillID keeps only its first row.
	/// </summary>
	[ColumnMapping("skillID")]
	public int skillID;
	
	[ColumnMapping("skillicon")]
	public string texture;
	
	[ColumnMapping("skillname")]
	public string skillName;
	
	[ColumnMapping("explain")]
	public string des;
	
	[ColumnMapping("magic1")]
	public string modName1;
	
	[ColumnMapping("target1")]
	public int Obj1;
	
	[ColumnMapping("change1")]
	public int chang1;
	
	[ColumnMapping("time")]
	public int time;
	
	[ColumnMapping("magic2")]
	public string modName2;
	
	[ColumnMapping("target2")]
	public int Obj2;
	
	[ColumnMapping("change2")]
	public int chang2;
	
	
	[ColumnMapping("BUFFID")]
	public int buffID;
}
