/*
 * Handles clicks on a screen's controls by GameObject name. ball1 to ball6 show a level message,
 * and the other buttons forward a message to the FMManager or to the fm UI. zhufu_btn sends a
 * Blacksmith.replaceBless request for the current equipment. What a ball does depends on its
 * fm_type.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using Sfs2X.Entities.Data;

public class fmclick : MonoBehaviour {
	[SerializeField]
	private FMManager mothen_tran;
	public fm_type type;
	private static Dictionary<string, int> sm = new Dictionary<string, int>()
    {
        {"ball1",0},
		{"ball2",1},
		{"ball3",2},
		{"ball4",3},
		{"ball5",4},
		{"ball6",5},
		{"btn_fm",6}
         
    };
	/// <summary>
	/// ball1 to ball6 pass indices 0 to 5 and are ignored while their sprite is hidden; names not
	/// listed do nothing.
	/// </summary>
	void OnClick() {
		string _objectName = gameObject.name;

        switch (_objectName)
        {
            case "ball1":
                if (!GetComponent<UISprite>().enabled)
                {
                    return;
                }
                Set_mes(0); break;
            case "ball2":
                if (!GetComponent<UISprite>().enabled)
                {
                    return;
                }
                Set_mes(1); break;
            case "ball3":
                if (!GetComponent<UISprite>().enabled)
                {
                    return;
                }
                Set_mes(2); break;
            case "ball4":
                if (!GetComponent<UISprite>().enabled)
                {
                    return;
                }
                Set_mes(3); break;
            case "ball5":
                if (!GetComponent<UISprite>().enabled)
                {
                    return;
                }
                Set_mes(4); break;
            case "ball6":
                if (!GetComponent<UISprite>().enabled)
                {
                    return;
                }
                Set_mes(5); break;
            case "btn_fm": mothen_tran.SendMessage("FM_cost"); break;
            case "btn_next": mothen_tran.SendMessage("next_equip"); break;
            case "btn_prey": mothen_tran.SendMessage("prey_equip"); break;
            case "zhufu_btn":
                zhufu_effect();
                break;
            case "zhufu_ui":
            UISystemManager.uiManager.sbfUI.fm_ui().SendMessage("set_zhufu_panel");
            break;
            case "close_zhufu":
            UISystemManager.uiManager.sbfUI.fm_ui().SendMessage("close_zhufu");
            break;

        }
	}
    /// <summary>
    /// Uses the equip_id held by the fm UI, not a value stored on this button.
    /// </summary>
    void zhufu_effect() {
        SFSObject parameters = new SFSObject();

        parameters.PutInt("myToolId", UISystemManager.uiManager.sbfUI.fm_ui().equip_id);
        _System.netWorld.Sendqestion("Blacksmith.replaceBless", parameters, false);
    }
	/// <summary>
	/// The message label always gets pre_level_value[num] first. The open and up types then only
	/// show a warning; any other type places the box 100 units right of this ball at z -10, shows
	/// it, and asks FMManager to run Set_mes_time.
	/// </summary>
	void Set_mes(int num) {
        UILabel lable_mes = mothen_tran.mes_box.FindChild("Label").GetComponent<UILabel>();
        lable_mes.text = mothen_tran.pre_level_value[num];
        if (type == fm_type.open) {
            UISystemManager.uiManager.Load_Tx_Warming("需完美封魔上一阶", 2);
        }
        else if (type == fm_type.up)
        {
            UISystemManager.uiManager.Load_Tx_Warming(num_tostring(num), 2);
        }
        else
        {
            Vector3 tt = transform.localPosition;
            mothen_tran.mes_box.localPosition = new Vector3(tt.x + 100, tt.y, -10);
            UISystemManager.uiManager.set_enable(mothen_tran.mes_box, true, false);
            mothen_tran.SendMessage("Set_mes_time");
        }
	}
    /// <summary>
    /// Index 1 gives one unlock text, 2 and 3 share a second, and 4 and 5 share a third. 0 and any
    /// other value give an empty string, so ball1 under the up type shows a blank warning.
    /// </summary>
    string num_tostring(int num) {
        string info = string.Empty;
        switch (num) { 
            case 1:
                info = "绿色品质开启";
                break;
            case 2:
            case 3:
                info = "蓝色品质开启";
                break;
            case 4:
            case 5:
                info = "紫色品质开启";
                break;
        }
        return info;
    }
}
