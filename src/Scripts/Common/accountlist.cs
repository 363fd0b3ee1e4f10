/*
 * Keeps a per-scene list of remembered account names in PlayerPrefs and shows it in a popup list.
 * Each name is stored under a key built from the loaded scene name, "account_num" and an index
 * counting up from 0. Slot 0 holds the name saved most recently. When the "open_save_account" flag
 * is 1, Start fills the list through set_list. Picking an entry copies it into the account label
 * after a short delay. save_account moves a name into slot 0 and relocates the name that was there
 * before.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class accountlist : MonoBehaviour {

	public UIPopupList list;
	public UILabel _account;
	
	
	void Start () {
		// The flag defaults to 1 on first run, so the saved list is shown unless something later
		// stores another value.
		if (!PlayerPrefs.HasKey ("open_save_account")) {
			PlayerPrefs.SetInt ("open_save_account", 1);
		}
		if (PlayerPrefs.GetInt ("open_save_account") == 1) {
			set_list ();

		}
	}
	void OnGUI(){

	}
	void set_list () {
		string key = Application.loadedLevelName;
		List<string> items = new List<string> ();
		int num = 0;
		bool have = PlayerPrefs.HasKey (key + "account_num" + 0);
		if (!have) {
			list.items = items;
			return;
		}
		// Reads consecutive slots until the first missing index, so slots after a gap are never
		// listed.
		while (PlayerPrefs.HasKey (key + "account_num" + num)) {
			items.Add (PlayerPrefs.GetString (key + "account_num" + num));
			num += 1;
		}
		List<string> items_2 = new List<string> ();
		int count = items.Count;
		// Slot 0 is listed first and the remaining slots follow from the highest index down; for
		// example, slots A,B,C,D are shown as A,D,C,B.
		items_2.Add (items[0]);
		while (count > 1) {
			items_2.Add(items[count - 1]);
			count-=1;
		}
		list.items = items_2;
		// This line is only reached when slot 0 exists, so the list has at least one item here.
		list.selection = list.items [0];
	}

	void OnSelectionChange () {
		StartCoroutine (st());
	}

	IEnumerator st () {
		// Waits 0.1 seconds before reading the selection.
		yield return new WaitForSeconds (0.1f);
		if (PlayerPrefs.GetInt ("open_save_account") == 1) {
			string levelame = Application.loadedLevelName;
			// An entry equal to this literal is ignored and leaves both labels unchanged.
			if (list.selection == "无账号") {
				yield break;
			}
			_account.text = list.selection;
			list.transform.FindChild ("Label").GetComponent<UILabel> ().text = list.selection;
		}
	}

	public void save_account (string account) {
		string key = Application.loadedLevelName;
		// A missing or empty slot 0 is simply filled with the new name.
		if (!PlayerPrefs.HasKey (key + "account_num" + 0) || PlayerPrefs.GetString(key + "account_num" + 0) == string.Empty) {
			PlayerPrefs.SetString(key + "account_num" + 0,account);
			return;
		}
		string temp = PlayerPrefs.GetString (key + "account_num" + 0);
		int jishu = 0;
		// If the name already exists at index jishu, it swaps places with slot 0; for example,
		// saving C into A,B,C gives C,B,A.
		while (PlayerPrefs.HasKey (key + "account_num" + jishu)) {
			if (PlayerPrefs.GetString(key + "account_num" + jishu) == account) {
				PlayerPrefs.SetString(key + "account_num" + 0,account);
				PlayerPrefs.SetString(key + "account_num" + jishu,temp);
				return;
			}
			jishu += 1;
		}
		// A new name takes slot 0 and the old slot-0 name goes to the first free index; for
		// example, saving X into A,B gives X,B,A.
		PlayerPrefs.SetString (key + "account_num" + 0, account);
		PlayerPrefs.SetString (key + "account_num" + jishu, temp);
	}

	/// <summary>
	/// Saves the label text, but only when not_sdk is true; otherwise the call does nothing.
	/// </summary>
	public void save_account (bool not_sdk) {
		if (not_sdk) {
			save_account (_account.text);
		}
	}

}
