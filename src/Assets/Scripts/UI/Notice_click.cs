/*
 * Handles clicks in the notice window, chosen by object name. List entries select a notice by
 * their id. Close either destroys the window when in game, or hides it and loads the Game scene.
 * The effect button branches on the id that set_tx copied from NewsType.
 */
using UnityEngine;

public class NoticeClick : MonoBehaviour {
	public int id = 0;
	private void OnClick()
	{
		string clickName = transform.name;
		switch (clickName) {
		case "not":
		// Instantiate adds "(Clone)" to the name, so cloned list entries need this case.
		case "not(Clone)":
			set_not();
			break;
		case "close":
			set_close();
			break;
		case "get_p":
			UIManager _ = UISystemManager.uiManager;
			_.jump_ui = "main";
			_.DeleteObJ ();
			_.GetLoadWondows ("Activity/Get_Present");
			Destroy (transform.parent.gameObject);
			break;
		case "effect":
			set_effect();
			break;
		}
	}

	void set_not()
	{
		// An entry's parent is the list, and the list's parent holds the NoticeManager.
		NoticeManager _ = transform.parent.parent.GetComponent<NoticeManager>();
		_.set_tx(id);
		_.set_effect(id);
	}

	void set_close()
	{
		NoticeManager _ = transform.parent.GetComponent<NoticeManager>();
		if(NetWorld.ingame){
			UIManager.isClickScreen = true;
			Destroy(transform.parent.gameObject);
		}else
		{
			_.gameObject.SetActiveRecursively(false);
			Application.LoadLevelAsync("Game");
		}
	}

	void set_effect()
	{
		switch (id) {
		case 0:
			UISystemManager.uiManager.set_enable(transform,false,true);
			break;
		case 1:
			Destroy (transform.parent.gameObject);
			UIClickEvent.ClickPayEvent ();
			break;
		}
	}
}
