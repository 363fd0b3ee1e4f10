/*
 * Holds an int Id with two strings, atals and spritName, bound to the columns ID, Atals and
 * Sprite.
 */
using UnityEngine;

[System.Serializable]
public class UIinformation {
	
	[ColumnMapping("ID")]
	public int Id;
	
	[ColumnMapping("Atals")]
	public string atals;

	[ColumnMapping("Sprite")]
	public string spritName;
}
