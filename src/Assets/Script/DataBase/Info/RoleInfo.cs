/*
 * Row type for roleInfo in DataBase, keyed by id from the ID column. The other fields map to the
 * column headers named in their ColumnMapping.
 */
using UnityEngine;

[System.Serializable]
public class RoleInfo {

	[ColumnMapping("ID")]
	public int id;// ids
	
	[ColumnMapping("名字")]
	public string name;
	
	[ColumnMapping("头像")]
	public string headName;
	
	[ColumnMapping("技能ID")]
	public int skillId;
	
	[ColumnMapping("模型名字")]
	public string MoName;
	
	[ColumnMapping("国家")]
	public int city;
	
	[ColumnMapping("描述")]
	public string des;


}
