/*
 * Row type for tool entries. DataBase keys toolinfo by the string suoyin, and a repeated suoyin
 * keeps only its first row.
 */
using UnityEngine;

[System.Serializable]
public class Tools {
	
	[ColumnMapping("图标编号")]
	public string tu_name;
	
	[ColumnMapping("道具索引")]
	public string suoyin;
	
	[ColumnMapping("道具名称")]
	public string name;
	
	[ColumnMapping("道具子类型")]
	public int subType;
	
	[ColumnMapping("道具类型")]
	public int type;
	
	[ColumnMapping("道具品质")]
	public int quality;
	
	[ColumnMapping("道具描述")]
	public string desc;
	
	[ColumnMapping("售卖价格")]
	public int price;
}
