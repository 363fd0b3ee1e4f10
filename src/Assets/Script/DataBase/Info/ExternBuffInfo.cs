/*
 * Row type for externBuff in DataBase, keyed by id from the buffid column; only the first row per
 * id is kept.
 */
using UnityEngine;
public class ExternalBuffInfo  {
	
	[ColumnMapping("buffid")]
	public int id;
	
	[ColumnMapping("name")]
	public string name;
	
	[ColumnMapping("title")]
	public string title;
	
	
	[ColumnMapping("icon")]
	public string icon;
}
