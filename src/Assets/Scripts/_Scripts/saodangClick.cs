/*
 * Routes clicks on the saodang buttons, matched by object name, to SaoDang methods through
 * SendMessage, and handles close itself.
 */
using UnityEngine;

public class saodangClick : MonoBehaviour {
	public SaoDang s;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		switch (transform.name) {
		case "close":
			// Shared state is cleared when no run is active or the countdown has hit 0. An active
			// run then reloads the dungeons page, while an idle panel calls InstrRecordTransform.
			if (SaoDang.times == 0 || !SaoDang.time_can_go) {
				UISystemManager.uiManager.saodang_list.Clear();
				UISystemManager.uiManager.InnerCity_ChengID = -1;
				UISystemManager.uiManager.InnerCity_ChooseID = -1;
			}
			if (SaoDang.time_can_go) {
				_System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage", true);
			}
			else {
				UISystemManager.uiManager.InstrRecordTransform();
			}
			break;
		case "common_saodang"://普通扫荡
			s.SendMessage("comm_saodang");
			break;
		case "speed_up":
			s.SendMessage("speed_up_Click");
			break;
		case "quickly_saodang":
			s.SendMessage("saodang_all_Click");
			break;
		case "Stop":
			s.SendMessage("SaoDang_stop");
			break;
		}
	}
}
