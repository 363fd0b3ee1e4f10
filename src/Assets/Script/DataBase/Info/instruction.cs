/*
 * Row type for instruction_info, keyed by the string scence_id and holding a des text.
 */
using UnityEngine;
[System.Serializable]
public class instruction {

	[ColumnMapping("界面编号")]
	public string scence_id;
	
	[ColumnMapping("说明内容")]
	public string des;
}
