/*
 * Routes a click on a child named "Chance" or "OK" to the parent's ClickChance or ClickOK.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopUpsClick : MonoBehaviour {

	static Dictionary<string,int> ps;

	void OnClick () {
		switch(name)
		{
		case "Chance":
			transform.parent.SendMessage("ClickChance");
			break;
		case "OK":
			transform.parent.SendMessage("ClickOK");
			break;
		}
	}
}
