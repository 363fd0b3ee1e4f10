/*
 * Maps a click on a draw button, by object name find_1, find_12 or find_50, to draw type 1, 2 or 3
 * on the UI manager's treasure-hunt window; other names do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class xbclick : MonoBehaviour
{
    static private Dictionary<string, int> th;

    void OnClick()
    {
        string send = transform.name;
        switch(send)
        {
            case "find_1":
                UISystemManager.uiManager.xunbaoUI.xunbao_case(1);
                break;
            
            case "find_12":
                UISystemManager.uiManager.xunbaoUI.xunbao_case(2);
                break;

            case "find_50":
                UISystemManager.uiManager.xunbaoUI.xunbao_case(3);
                break;
        }
    }


}
