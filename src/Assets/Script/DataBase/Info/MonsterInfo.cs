/*
 * Row type for the monster table. DataBase keys it by id, read from the monsterid column, and
 * keeps the first row for a repeated id.
 */
using UnityEngine;



[System.Serializable]
public class MonsterInfo {

	[ColumnMapping("monsterid")]
	public int id;// ids
	
	[ColumnMapping("mode")]
	public string mod;
	
	[ColumnMapping("skillid")]
	public int skillID;
	
	[ColumnMapping("monstername")]
	public string monsterName;
	
	[ColumnMapping("level")]
	public int  level;
	
	[ColumnMapping("roleicon")]
	public string roleicon;
}
