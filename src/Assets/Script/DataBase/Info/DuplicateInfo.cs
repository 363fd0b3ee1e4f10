/*
 * Row type for the duplicate table: each ColumnMapping names the CSV column for its field.
 * DataBase groups rows that share id (column fbid) into one list, so id is not unique here.
 */
using UnityEngine;

[System.Serializable]
public class DuplicateInfo {

	[ColumnMapping("fbid")]
	public int id;
	
	[ColumnMapping("level")]
	public int level;
	
	[ColumnMapping("fbname")]
	public string dupName;
	
	[ColumnMapping("pointid")]
	public int pointId;
	
	[ColumnMapping("pointhead")]
	public string pointHead;
	
	[ColumnMapping("pointname")]
	public string pointName;
	
	[ColumnMapping("pointdec")]
	public string pointDes;
	
	[ColumnMapping("Combat background")]
	public string background;
	
}
