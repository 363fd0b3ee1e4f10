/*
 * Each OnPress toggles the shared static isClickUI flag.
 */
using UnityEngine;

public class ClickUI : MonoBehaviour {

	public static bool isClickUI = false;
	void OnPress()
	{
		isClickUI = !isClickUI;
	}
}
