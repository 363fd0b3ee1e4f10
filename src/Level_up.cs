/*
 * Plays a level-up sprite animation. If a BattlerUI child exists under the UI manager, it instead
 * sets the level_up game flag and removes itself.
 */
using UnityEngine;
using System.Collections;

public class Level_up : MonoBehaviour {
	
	public UISprite effect;
	int i; 
	void Start () {
		if(UISystemManager.uiManager.transform.FindChild("BattlerUI")){
			_System.gamedate.level_up=true;
			Destroy(this.gameObject);
		}
	}
	
	public IEnumerator level_effect(){
		if(UISystemManager.uiManager.transform.FindChild("BattlerUI")){
			_System.gamedate.level_up=true;
			Destroy(this.gameObject);
		}
		yield return new WaitForSeconds(0.05f);
		i++;
		// Frames 5 to 10 wait an extra 0.05 seconds, so each lasts 0.1 seconds.
		if(i>4 && i<11){
		yield return new WaitForSeconds(0.05f);
		}
		if(i==13){
			Destroy(this.gameObject);
		}
		effect.spriteName="eff_"+i.ToString();
		StartCoroutine(level_effect());
	}
	
	private void destory(){
		if(UISystemManager.uiManager.transform.FindChild("BattlerUI")){
			_System.gamedate.level_up=true;
		}
		Destroy(this.gameObject);
	}
	
}
