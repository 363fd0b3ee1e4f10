/*
 * Row type for buffinfo in DataBase, keyed by ID. isBuff is an int read from column BUFF.
 */
using UnityEngine;
[System.Serializable]
public class buffInfo {
	
	[ColumnMapping("ID")]
	public int ID;
	
	[ColumnMapping("BUFFicon")]
	public string buffName;
	
	[ColumnMapping("BUFF")]
	public int isBuff;
	
	[ColumnMapping("des")]
	public string des;
}
