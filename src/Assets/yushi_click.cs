/*
 * Lets jade icons be dragged between a jade list and an equipment's holes. Pressing and dragging
 * hand the icon to a shared DragTextrue, and dropping sends a Jade.mountJade request. Dragging
 * from yushi1 to yushi4 onto yushikuang or baoshi mounts that jade into this slot's hole. Dragging
 * from baoshi onto anything else sends jade -1 for the source hole. Nothing happens while no
 * equipment is selected.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
/*
 * 玉石控制类
 */
public class yushi_click : MonoBehaviour {
	public DragTextrue drag;
	public int numid = -1;
	/// <summary>
	/// Static, so every instance shares one press state.
	/// </summary>
	static private bool mIsDragging;

	
	private static  Dictionary<string,int> sn = new Dictionary<string, int>(){
		{"yushi1",1},
		{"yushi2",2},
		{"yushi3",3},
		{"yushi4",4},
		{"yushikuang",5},
		{"baoshi",6}
	} ;
	/// <summary>
	/// yushikuang can never start a drag; on release drag.SetAtlas is called with no arguments.
	/// </summary>
	void OnPress (bool isPressed){
        if (transform.name == "yushikuang") {
            isPressed = false;
        }
		mIsDragging = isPressed;
		
		if (!isPressed) {
			SetGenBat ();
		}
	}
	void SetGenBat (){
		drag.SetAtlas ();
		
	}
	
	void OnDrop (){
        if (UISystemManager.uiManager.ystUI.xq().equip_id != 0)
        {
            if (((drag.GetStartTran()).name != "yushikuang") && ((drag.GetStartTran()).name != "baoshi"))
            {
                if ((transform.name == "yushikuang") || (transform.name == "baoshi"))
                {
                    #region 镶嵌 装备上孔 可镶嵌
                    XQManager xq = UISystemManager.uiManager.ystUI.xq();
                    Dictionary<int, CitemInfo> num_jewellist = new Dictionary<int, CitemInfo>();
                    num_jewellist = UISystemManager.uiManager.ystUI.get_numjewellist();
                    int j = 0;
                    switch (drag.GetStartTran().name)
                    {
                        case "yushi1":
                            j = 0; break;
                        case "yushi2":
                            j = 1; break;
                        case "yushi3":
                            j = 2; break;
                        case "yushi4":
                            j = 3; break;
                    }
                    SFSObject parameters = new SFSObject();
                    // The four list slots show a window of the jewel list: the key is
                    // yushi_info_count plus the slot index, so with yushi_info_count 4, yushi3
                    // picks key 6.
                    parameters.PutInt("myToolId_jade", num_jewellist[xq.yushi_info_count + j].myToolId);
                    parameters.PutInt("myToolId_equipment", xq.equip_id);
                    parameters.PutInt("holeId", numid);
                    parameters.PutInt("heroId", xq.hero_id);
                    _System.netWorld.Sendqestion("Jade.mountJade", parameters, false);
                    // warm_type records which of the two requests was sent: 1 here, 2 in the
                    // branch below.
                    xq.warm_type = 1;
                    #endregion
                }
            }
            else if ((drag.GetStartTran().name == "baoshi") && (transform.name != "baoshi"))
            {
                #region 镶嵌 装备下孔 不可镶嵌
                // Here the XQManager comes from this object's parent, not from ystUI.
                XQManager xq = transform.parent.GetComponent<XQManager>();
                long num = _System.gamedate.GetMainDate().assets;
                SFSObject parameters = new SFSObject();

                parameters.PutInt("myToolId_jade", -1);
                parameters.PutInt("myToolId_equipment", xq.equip_id);
                parameters.PutInt("holeId", drag.GetStartTran().GetComponent<yushi_click>().numid);
                parameters.PutInt("heroId", xq.hero_id);
                _System.netWorld.Sendqestion("Jade.mountJade", parameters, false);
                xq.warm_type = 2;
                #endregion
            }
        }
 
	}
	
	/// <summary>
	/// Only while pressed, with an item selected and this slot's tx icon shown, does it pass the
	/// slot, atlas and sprite name to the drag.
	/// </summary>
	void OnDrag (){
        if (mIsDragging && UISystemManager.uiManager.ystUI.xq().equip_id!=0)
        {
            if (!transform.FindChild("tx").GetComponent<UISprite>().enabled) {
                return;
            }
            Transform trans = transform.FindChild("tx");
            UISprite sp = trans.GetComponent<UISprite>();
            drag.SetAtlas(transform, sp.atlas, sp.sprite.name);
        }
	}
	void Awake() {
	}
}
