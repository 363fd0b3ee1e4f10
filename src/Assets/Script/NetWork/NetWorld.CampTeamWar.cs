/*
 * Chooses the campaign screen from the war's state and stage, opens it if it is not already a
 * child of the UI manager, and hands it the reply. OpenCampTeamWar is a coroutine: it waits for
 * the camera switch before loading and records the new screen as the one to remove later.
 * CampTeamWarScreen returns the open screen's component of a given type, or null.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

/*
 * 群雄逐鹿：CampTeamWar 不在 UIManager 的界面表里，界面在这里打开（UI/QXZL/ 下）。
 * 打开哪个界面看 getCampTeamWarInfo 的 campTeamWarNowStage（1 海选 = StageOne，2 决战 = StageTwo）
 * 和 campTeamWarState（0 报名，1 这个阶段进行中，2 这个阶段已结束）：
 *   报名（或决战结束后看上届结果）QXZL_Join，海选中 QXZL_Audition，
 *   海选结束等决战（给海选选出的人点赞）QXZL_Audition_Over，决战中 QXZL_Final。
 * 界面换掉当前界面（和表里的界面一样关城市镜头），已经开着就只刷新。
 */
public partial class NetWorld
{
    IEnumerator OpenCampTeamWar(ISFSObject result)
    {
        int state = result.GetInt("campTeamWarState");
        int stage = result.GetInt("campTeamWarNowStage");
        string name = "QXZL_Join";
        // Worked cases: state 1 with stage 1 gives QXZL_Audition, state 1 with stage 2 gives
        // QXZL_Final, and state 2 with stage 1 gives QXZL_Audition_Over. Every other pair,
        // including state 0 and state 2 with stage 2, keeps QXZL_Join.
        if (state == 1)
        {
            name = stage == 1 ? "QXZL_Audition" : "QXZL_Final";
        }
        else if (state == 2 && stage == 1)
        {
            name = "QXZL_Audition_Over";
        }
        UIManager ui = UISystemManager.uiManager;
        Transform screen = ui.transform.FindChild(name);
        // An open screen is only refreshed, with no camera switch and no new load.
        if (screen == null)
        {
            yield return StartCoroutine(ui.SetCamera("CampTeamWar.getCampTeamWarInfo"));
            screen = ui.GetLoadUI("QXZL", ui.transform, name);
            ui.deleTran = screen;
            ui.deledTran = screen;
            UIManager.isClickScreen = false;
            ScenceManager.isClickScenceBuilding = false;
        }
        switch (name)
        {
            case "QXZL_Join":
                screen.GetComponent<QXZL_Join>().Set_info(result);
                break;
            case "QXZL_Audition":
                screen.GetComponent<QXZL_Audition>().Set_ui(result);
                break;
            case "QXZL_Audition_Over":
                screen.GetComponent<QXZL_Audition_Over>().Set_ui(result);
                break;
            case "QXZL_Final":
                screen.GetComponent<QXZL_Final>().Set_ui(result);
                break;
        }
    }

    //开着的群雄逐鹿界面（没开是 null）
    T CampTeamWarScreen<T>(string name) where T : Component
    {
        Transform screen = UISystemManager.uiManager.transform.FindChild(name);
        return screen != null ? screen.GetComponent<T>() : null;
    }
}
