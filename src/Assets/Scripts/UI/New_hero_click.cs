/*
 * Handles the close and go buttons of the new-hero popup, whose New_Hero component is two levels
 * up. Both buttons mark the hero so it is not shown again. Close then shows the next pending hero.
 * Go stores the hero id as the default choice and requests the recruit list.
 */
using UnityEngine;

public class Newhero_click : MonoBehaviour {

	void OnClick()
	{
		string clickName = transform.name;
		switch (clickName) {
		case "close":
			UIManager.isClickScreen = true;
			Destroy(transform.parent.parent.gameObject);
			// Destroy takes effect at the end of the frame, so the component can still be read
			// after this call.
			transform.parent.parent.gameObject.GetComponent<New_Hero>().SetNoTips();
			//检测全新武将
			New_Hero.ShowNextHero();
			break;
		case "go":
			transform.parent.parent.gameObject.GetComponent<New_Hero>().SetNoTips();
			UIManager.isClickScreen = true;
			DJTManeger.g_defaultChooseHeroId = transform.parent.parent.GetComponent<New_Hero>().GetHeroId();
			_System.netWorld.SendQuestionScenceInfo ("Hero.getRecruitHeroList",true);
			
			Destroy (transform.parent.parent.gameObject);
			break;
		}
	}
}
