/*
 * Types a story text into an NGUI label one character at a time, then shows a continue button. If
 * this UI is still under the UI manager, it presses that button by itself five seconds later. Only
 * the object named Story_ui0 starts typing on Start; the others wait for show_story2 or the skip
 * button. Skip stops the portrait tween, destroys the first story part and restarts the typing.
 */
using UnityEngine;
using System.Collections;

public class Story_manager : MonoBehaviour {
	public Transform skip;
	public Transform take2;
	public Transform story_temp;
	public Transform tx;
	public string show_string;
	public UILabel label ;
	public Transform go_btn;
	public string tran_name;
	// Use this for initialization
	void Start () {
		tran_name = transform.name;
		LoadRes.isLoadingComplete = true;
		if(transform.name == "Story_ui0"){
			start_show();
		}
        _System.music_manager.Play(music_name.story, 1f);
	}
    
	void go_on() {
			UISystemManager.uiManager.set_enable(skip,false,true);
			UISystemManager.uiManager.set_enable(take2,true,false);
			start_show();
	}
	public void click_skip() {
		TweenColor tc = tx.GetComponent<TweenColor>();
		tc.enabled = false;
		tx.GetComponent<UISprite>().color = new Color(1,1,1,1);
		Destroy(story_temp.gameObject);
		go_on();
	}
	void show_btn() {
		UISystemManager.uiManager.set_enable(go_btn,true,true);
	}
	public void show_story2() {
		UISystemManager.uiManager.set_enable(take2,true,false);
		start_show();
	}
	public void start_show() {
		StartCoroutine(string_show(0,show_string,0.1f,label,transform,"show_btn"));
	}
	/// <summary>
	/// Each step shows tx up to cur and starts a fresh coroutine for cur+1. Text up to the first
	/// "n" appears at once: for "abnc", cur 0 jumps to 3 and step 4 finishes. An empty string
	/// finishes at once.
	/// </summary>
	IEnumerator string_show(int cur,string tx,float wait_time,UILabel tex,Transform tran,string methodName) {
		string show_tx = string.Empty;
		int count = tx.Length;
		int say_cur = tx.IndexOf("n");
		if(cur<say_cur) {
			cur = say_cur+1;
		}
		show_tx = tx.Substring(0,cur);
		tex.text = show_tx;
		if(cur == count){
			StartCoroutine(time_mothen());
			tran.SendMessage(methodName);
			yield break;
		}
		
		
		yield return new WaitForSeconds(wait_time);
		StartCoroutine( string_show(cur+1,tx,wait_time,tex,tran,methodName));
	}
	IEnumerator time_mothen() {
		if(UISystemManager.uiManager.transform.FindChild(tran_name)==null) {
			yield break;
		}
		yield return new WaitForSeconds(5f);
		go_btn.GetComponent<story_click>().OnClick();
	}
}
