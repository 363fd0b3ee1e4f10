/*
 * Lets the player pick one of three countries, blinking the chosen sprite, then opens a
 * confirmation window whose text comes from the country field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class choose_country : MonoBehaviour {
	public UISprite shu;
	public UISprite wei;
	public UISprite wu;
	public string country;
	public UISprite sp;
	public int contry_type;
	public string tx1 = string.Empty;
	public string tx2 = string.Empty;

	private void Awake () {
	}

	/// <summary>
	/// Swaps sp between tx2 and tx1 every half second and restarts itself, so the blink never
	/// stops; it reads sp and the tx fields each time, so later choices retarget it.
	/// </summary>
	private IEnumerator shan () {
		yield return new WaitForSeconds (0.5f);
		sp.spriteName = tx2;
		yield return new WaitForSeconds (0.5f);
		
		sp.spriteName = tx1;
		StartCoroutine (shan ());
	}

	public void choose_countrys (string c) {
		shu.spriteName = "shu0";
		wei.spriteName = "wei0";
		wu.spriteName = "wu0";
		// tx1 is empty only before the first choice, so repeat choices reuse the running blink.
		if (tx1 == string.Empty) {
			StartCoroutine (shan ());
		}
		
		switch (c) {
		case "shu":
			sp = shu;
			tx1 = "shu0";
			tx2 = "shu1";
			break;
		case "wei":
			sp = wei;
			tx1 = "wei0";
			tx2 = "wei1";
			break;
		case "wu":
			sp = wu;
			tx1 = "wu0";
			tx2 = "wu1";
			break;
		}		
	}

	public void queren () {

		// country is overwritten with its display character, so a second call matches no case and
		// keeps contry_type.
		switch (country) {
		case "shu":
			contry_type = 1;
			country = "蜀";
			break;
		case "wei":
			contry_type = 2;
			country = "魏";
			break;
		case "wu":
			contry_type = 3;
			country = "吴";
			break;
		}

		UISystemManager.uiManager.GetLoadWondows("freshman_instrustion/queren");
		UISystemManager.uiManager.transform.FindChild("queren").parent = transform;
		transform.FindChild("queren").localPosition = new Vector3(0,0,-15);
		transform.FindChild("queren").FindChild("Label").GetComponent<UILabel>().text = "主公要与"+country+"国的武将并肩征战吗？";
	}
}
