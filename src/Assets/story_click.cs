/*
 * Handles story screen buttons by GameObject name and destroys the parent story UI on leaving.
 * Story_manager also calls OnClick on its continue button after its five-second delay.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Core;
using Sfs2X.Requests;
using System.Collections.Generic;







public class story_click : MonoBehaviour {
	private static  Dictionary<string,int> so = new Dictionary<string, int>(){
		{"go",0},{"skip",1},{"take_1",2},{"back",3},{"go_0",4},{"go_1",5}
	};
	public void OnClick () {
		UIManager mu = UISystemManager.uiManager;
		string _objectName = gameObject.name;
		switch(_objectName) {
			case "skip":transform.parent.GetComponent<Story_manager>().click_skip();break;
            case "go": StartCoroutine(LoadChooseRole()); break;
			case "go_0":
                mu.GetLoadUI(mu.transform, "Loading_atk", false);
         
                _System.netWorld.setstorybattle();
                Destroy(transform.parent.gameObject);
			break;
			case "go_1":
                Debug.Log("go_1");
                // Cleared before the scene load starts.
                UIManager.new_man_in = false;
                 StartCoroutine( _System.loadRes.LoadScencManager());
                 Destroy(transform.parent.gameObject);
                 _System.netWorld.SendQuestionScenceInfo("User.mainData",false);
			break;
		}
	}

    /// <summary>
    /// Waits for the choose-role load to finish before destroying the story UI, so the story stays
    /// on screen meanwhile.
    /// </summary>
    IEnumerator LoadChooseRole()
    {
        yield return StartCoroutine(_System.loadRes.LoadChooseRole());
        Destroy(transform.parent.gameObject);
    }
}
