/*
 * Controls a chat button that can be dragged. Pressing and dragging makes Update move it with the
 * pointer. Releasing it snaps it to a fixed x on the left or right side. A click opens the chat
 * window only when the last recorded position sits exactly on one of those two x values.
 */
using UnityEngine;

public class main_chat_manager : MonoBehaviour {

	bool ispress;
	bool can_drap;
	public TweenScale tw;

	Vector3 _pos;
	
	void Start()
	{
		_pos = transform.localPosition;
		tw.enabled = true;
	}
	
	
	void OnDrag()
	{
		if (!can_drap) {
			can_drap = true;
		}
	}
	
	void OnPress(bool _ispress)
	{
		if (!ispress && _ispress) 
		{
			ispress = true;
		} 
		else
		{
			Vector3 pos = transform.localPosition;
			// This records the position before snapping. After a drag, OnClick therefore sees an
			// off-edge x and does not open chat, while a plain tap on the snapped button does open
			// it.
			_pos = pos;
			if (pos.x < 0) 
			{
                pos.x = -442f;
			} 
			else 
			{
                pos.x = 438.56f;
			}
			transform.localPosition = pos;
			ispress = false;
			can_drap = false;

		}
		
	}


  
    void OnClick()
    {
        if (_pos.x == -442f || _pos.x == 438.56f)
        {
            _pos = transform.localPosition;

            UIManager ui = UISystemManager.uiManager;
            // If a _Chat window already exists, no second one is opened.
            if ((bool)ui.transform.FindChild("_Chat")) { return; }
            ui.GetLoadUI(ui.transform, "_Chat", false);
            ui.DeleteObJ();
            ui.deleTran = ui.chatUI.transform;
            _System.Instance.SetScenceCamera(false, false);
            NetWorld.OneType = 1;
        }
    }



	void Update() {
		if (can_drap && ispress && transform.name == "chat") {
			Vector3 pos = Input.mousePosition;
			// Converts pixel coordinates to screen-centred ones: on a 960-wide screen, mouse x 480
			// becomes 0.
			pos.x -= Screen.width * 0.5f;
			pos.y -= Screen.height * 0.5f;
			pos.z = -525;
			transform.localPosition = pos;
		}
	}
}
