/*
 * Places the newbie arrow on the task list for a new player with no guide running. The coroutine
 * waits up to five seconds of game time for the task list to exist, then sets the step from the
 * first main-line task and loads the arrow under the task list.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

/*
 * 新手箭头（freshman_instrustion）：代码里没有打开它的地方。它按 UIManager.taskid / tips_step 指点，
 *   这两个只有任务列表的 TaskManager.freshman_task(任务编号) 写，所以放在任务列表上：
 *   没有新手引导（强引导、弱引导）的新玩家打开任务列表时，按主线任务的编号定步骤，再放上箭头（随任务列表关掉）
 */
public partial class NetWorld
{
    IEnumerator SetFreshmanArrow(ISFSObject result)
    {
        if (!GameDate.isNewPlay || StrongGuidanceManager.isStrongGuide || WeakGuide.isWeakGuide || GuideDESManager.isGuideDes)
        {
            yield break;
        }
        UIManager ui = UISystemManager.uiManager;
        float start = Time.time;
        // Time.time is game time, so a paused game stretches the wait; after 5 s the coroutine
        // gives up with no arrow.
        while (ui.taskUI == null)
        {
            if (Time.time - start > 5f)
            {
                yield break;
            }
            yield return null;
        }
        ISFSArray list = result.GetSFSArray("list");
        // Only the first task with taskType 2 is used; if there is none, no arrow is loaded.
        for (int i = 0; i < list.Count; i++)
        {
            ISFSObject task = list.GetSFSObject(i);
            if (task.GetInt("taskType") == 2)   //主线任务
            {
                ui.taskUI.SendMessage("freshman_task", task.GetUtfString("TaskSerialNum"));
                ui.GetLoadUI(ui.taskUI.transform, "freshman_instrustion");
                yield break;
            }
        }
    }
}
