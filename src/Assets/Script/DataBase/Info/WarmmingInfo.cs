/*
 * Row type for warmming in DataBase, mapping an int id to the text held in tex.
 */
using UnityEngine;

[System.Serializable]
public class WarmmingInfo {
	
	
	[ColumnMapping("ID")]
	public int id;
	
	[ColumnMapping("内容")]
	public string tex;
}
