/*
 * Holds two int values, x and y, and a float size, bound to CSV columns of the same names.
 */
using UnityEngine;

[System.Serializable]
public class ScreenSizeInfo {
	
	[ColumnMapping("x")]
	public int x;
	
	[ColumnMapping("y")]
	public int y;
	
	[ColumnMapping("size")]
	public float size;
}
