/*
 * Keeps one of five tab buttons under Main_UI highlighted and swaps in the matching panel,
 * removing every other child first so only Main_UI and the new panel stay under this object.
 */
using UnityEngine;


public class bookManager : MonoBehaviour {
	[SerializeField]
	private UISlicedSprite strong_back;
	[SerializeField]
	private UISlicedSprite level_back;
	[SerializeField]
	private UISlicedSprite reputation_back;
	[SerializeField]
	private UISlicedSprite assets_back;
	[SerializeField]
	private UISlicedSprite jianghun_back;

	void Start () {
	}

	public void choose_btn (string name) {
		UISlicedSprite background = this.transform.FindChild ("Main_UI").FindChild (name).FindChild ("Background").GetComponent<UISlicedSprite> ();
		// A tab already showing kuang1 returns early, so the current panel is not reloaded.
		if (background.spriteName == "kuang1") {
			return;
		} else {
			Debug.Log ("noreturn");
		}
		strong_back.spriteName = "kuang0";
		level_back.spriteName = "kuang0";
		reputation_back.spriteName = "kuang0";
		assets_back.spriteName = "kuang0";
		jianghun_back.spriteName = "kuang0";
		background.spriteName = "kuang1";
		choose_UI (name);
	}

	public void choose_UI (string name) {
		DeleteObject ();
		// The panel name is the tab name plus _UI, so level loads level_UI as a child of this
		// transform.
		UISystemManager.uiManager.GetLoadUI (this.transform.name, this.transform, name + "_UI", false);
	}

	public void DeleteObject () {
		for (int i = 0; i < this.transform.childCount; i++) {
			Transform child = this.transform.GetChild (i);
			if (child.name != "Main_UI") {
				UISystemManager.uiManager.DestroyResources (child.gameObject);
			}
		}
	}
}
