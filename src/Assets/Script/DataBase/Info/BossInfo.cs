/*
 * Each CSV row becomes one boss, filled by CsvImporter through the column mappings.
 */
using UnityEngine;

[System.Serializable]
public class BossInfo {

	[ColumnMapping("ID")]
	public int ID;
	
	[ColumnMapping("modPath")]
	public string modPath;
	
	[ColumnMapping("magic")]
	public string magic;
}
