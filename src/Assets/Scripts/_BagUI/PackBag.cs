/*
 * Holds four item arrays of 100 slots each, one per category.
 */
using UnityEngine;

public class PackBag{
	public itemInfo[] weapon = new itemInfo[100];
	public itemInfo[] props = new itemInfo[100];
	public itemInfo[] material = new itemInfo[100];
	public itemInfo[] jade = new itemInfo[100];
}
