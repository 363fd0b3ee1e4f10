/*
 * Routes a click on a role-selection button by the clicked object's name: one name calls RangName,
 * another starts the game through QueGoToGame, and any other name goes to change_choose. A static
 * timestamp shared by every instance ignores clicks within half a second of the last one.
 */
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using UnityEngine;
using LitJson;


public class ChooseRoleEvent : MonoBehaviour {
    private static float clickTime ;
    [SerializeField]
    ChooseManager c;
    private static Dictionary<string, int> ns;
    public static bool isOK = true;
    public void OnClick() {

        if (Time.time - clickTime < 0.5f)
        {
            return;
        }
        clickTime = Time.time; 
        switch (transform.name)
        {
            case "Rang":

                 UISystemManager.uiManager.transform.FindChild("ChooseRole").GetComponent<ChooseManager>().RangName();
                break;
                //开始游戏
            case "StartGo":
                // isOK is static and cleared before the request, so later StartGo clicks from any
                // instance do nothing; this class never sets it back to true.
                if (isOK)
                {
                    isOK = false;
                    UISystemManager.uiManager.transform.FindChild("ChooseRole").GetComponent<ChooseManager>().QueGoToGame();
                }
                break;
            default:
                c.change_choose(transform.name,transform);
                break;

        }
        
    }
}
