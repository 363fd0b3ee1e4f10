/*
 * Moves this object onto the Tip layer through the UI manager as soon as it awakes.
 */
using UnityEngine;

public class Set_Layer : MonoBehaviour {
	void Awake()
	{
		UISystemManager.uiManager.setlayer(transform,GameLayer.Tip);
	}
	void Update()
	{
	}
}
