/*
 * Chooses a server, with one button per action picked by name. "1" connects to a fixed address,
 * "3" connects to the address typed into the Input child, and "2" only closes the panel. "Button"
 * flips uiManager.tips_lock and switches its label between two texts to match.
 */
using UnityEngine;

public class SeverChoose : MonoBehaviour {
	void OnClick()
	{
		switch (name) {
		case "1":
			_System.netWorld.serverIp = "192.168.1.15";
			_System.netWorld.StartLink();
			Destroy(transform.parent.gameObject);
			break;
		case "2":
			Destroy(transform.parent.gameObject);
			break;
		case "3":
			Transform input = transform.parent.FindChild("Input");
			_System.netWorld.serverIp = input.GetComponent<UIInput>().label.text;
			_System.netWorld.StartLink();
			Destroy(transform.parent.gameObject);
			break;
		case "Button":
			bool _ = !UISystemManager.uiManager.tips_lock;
			UISystemManager.uiManager.tips_lock = _;
			if(_){
				transform.FindChild("Label").GetComponent<UILabel>().text = "打开新手指引";
			}else{
				transform.FindChild("Label").GetComponent<UILabel>().text = "关闭新手指引";
			}
			break;
		}
	}
}
