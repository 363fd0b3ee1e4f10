/*
 * Builds the task panel from a server reply. GetTask parses each task into a private record with
 * its condition and reward text preformatted, keeps only type 2 and type 3 tasks, and renumbers
 * them 0..n-1 with type 2 first. A coroutine then builds the rows by cloning task0 and selects row
 * 0 through SetTaskInfo, which records the selection in taskid and _Taskid. TaskClick calls
 * SetTaskInfo through uiManager.taskUI and reads amt for its goon button, while SetWeakGuide polls
 * taskid to place a guide arrow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class TaskManager : MonoBehaviour //任务
{
    /// <summary>
    /// Parsed form of one task. target0 holds the formatted condition text and reward0 the text of
    /// non-tool rewards, while reward holds only tool rewards, packed from index 0 with
    /// tool_reward_count of them filled.
    /// </summary>
    private class task
    {
        public int taskId;
        public string TaskSerialNum;
        public int taskType;
        public string taskName;
        public int taskState;
        public string taskDesc;
        public finishCondition[] target;
        public finishReward[] reward;
        public int tool_reward_count;
        public string task_amt;
        public string target0 = string.Empty;
        public string reward0 = string.Empty;
    }

    /// <summary>
    /// One completion condition; it shows as met only when finishedCount equals requireCount.
    /// </summary>
    public class finishCondition
    {
        public string desc;
        public int requireCount;
        public int finishedCount;
    }
    /// <summary>
    /// One tool reward; toolindexName is the key into _System.dateBase.toolinfo that gives the
    /// icon's sprite name.
    /// </summary>
    public class finishReward
    {
        public string type;
        public string key;
        public int value;
        public string toolindexName;
        public int tooltype;
    }

    public Transform task_list;
    public UILabel task_info;
    public Transform target_list;
    public UILabel target0;
    public Transform reward_list;
    public UILabel reward0;

    public Transform reward_tool;
    public UIAtlas atl_item;
    public UIAtlas cailiao;
    public UIAtlas baoshi;

    /// <summary>
    /// Keys must run 0..n-1 without gaps, because SetTaskList and SetTaskInfo index it directly and
    /// the row names task0, task1 and so on follow the same numbers.
    /// </summary>
    Dictionary<int, task> tasklist = new Dictionary<int, task>();
    /// <summary>
    /// Target string of the selected task, copied in SetTaskInfo and read by TaskClick's goon case
    /// to choose a server request.
    /// </summary>
    public string amt = string.Empty;
    /// <summary>
    /// Index of the selected row, or -1 when nothing is selected; SetTaskInfo uses it to uncheck
    /// the previous row, and TaskClick uses it to ignore repeat clicks.
    /// </summary>
    public int taskid = -1;

    /// <summary>
    /// Arrow state for SetWeakGuide: 0 once the arrow points at goon and -1 otherwise, so the arrow
    /// is placed once instead of on every poll.
    /// </summary>
    int setps = -1;

    [SerializeField]
    private Transform daytask_btn;

    [SerializeField]
    private UITexture warmming;

    [SerializeField]
    List<UIAtlas> atlas;

    public static int _Taskid = -1;

    void Start()
    {
        // The coroutine runs only up to its half-second wait before the reset below, so taskid is
        // already -1 when the coroutine first reads it.
        StartCoroutine(SetWeakGuide());
        taskid = -1;
    }
    /// <summary>
    /// Clears child labels in order and stops at the first label that is already empty, on the
    /// assumption that filled labels come first; every child must carry a UILabel.
    /// </summary>
    private void delete_label(Transform _tran)
    {
        int child_amt = _tran.GetChildCount();
        for (int i = 0; i < child_amt; ++i)
        {
            UILabel lab = _tran.GetChild(i).GetComponent<UILabel>();
            if (lab.text == string.Empty)
            {
                return;
            }
            else
            {
                lab.text = string.Empty;
            }
        }
    }
    /// <summary>
    /// Empties the slots under child reward_tool_list. The template reward_tool0 is kept with its
    /// icon, name and frame hidden, and every other child is destroyed through UISystemManager.
    /// </summary>
    void reset_tool()
    {
        Transform p = transform.FindChild("reward_tool_list");

        int childcount = p.GetChildCount();
        for (int i = 0; i < childcount; i++)
        {
            Transform child = p.GetChild(i);
            if (child.name == "reward_tool0")
            {
                UISprite icon = child.FindChild("icon").GetComponent<UISprite>();
                UILabel name = child.FindChild("name").GetComponent<UILabel>();
                UISprite kuang = child.FindChild("kuang").GetComponent<UISprite>();
                kuang.enabled = false;
                icon.enabled = false;
                name.enabled = false;
                continue;
            }
            else
            {
                UISystemManager.uiManager.DestroyResources(child.gameObject);
            }
        }
    }
    public void GetTask(ISFSObject result)
    {
        // A reply without list logs an error and leaves the current tasks and display unchanged.
        if (!result.ContainsKey("list"))
        {
            Debug.LogError("任务出错,没有这个=list=字段");
            return;
        }
        Dictionary<int, task> tasklist0 = new Dictionary<int, task>();
        Dictionary<int, task> tasklist1 = new Dictionary<int, task>();
        Dictionary<int, task> tasklist_result = new Dictionary<int, task>();

        ISFSArray list = result.GetSFSArray("list");
        bool get_reward = result.GetBool("canGetReward");
        if (get_reward)
        {
            warmming.enabled = true;
        }
        daytask_btn.gameObject.SetActiveRecursively(result.GetBool("isExistsDailyTask"));
        int taskcount = list.Count;
        for (int i = 0; i < taskcount; i++)
        {
            ISFSObject task = list.GetSFSObject(i);

            task _task = new task();
            _task.taskId = task.GetInt("taskId");
            _task.TaskSerialNum = task.GetUtfString("TaskSerialNum");
            _task.taskType = task.GetInt("taskType");
            _task.taskName = task.GetUtfString("taskName");
            _task.taskState = task.GetInt("taskState");
            _task.taskDesc = task.GetUtfString("taskDesc");

            ISFSObject olp = task.GetSFSObject("otherParam");
            _task.task_amt = olp.GetUtfString("target");

            ISFSArray finish_target = task.GetSFSArray("finishCondition");
            int target_count = finish_target.Count;
            _task.target = new finishCondition[target_count];
            for (int j = 0; j < target_count; j++)
            {
                ISFSObject target = finish_target.GetSFSObject(j);
                _task.target[j] = new finishCondition();
                _task.target[j].desc = target.GetUtfString("desc");
                _task.target[j].requireCount = target.GetInt("requireCount");
                _task.target[j].finishedCount = target.GetInt("finishedCount");
                if (j > 0)
                {
                    _task.target0 += "     ";
                }
                // NGUI color tags mark progress: green when finishedCount equals requireCount, red
                // otherwise, then back to black. For example, 1 of 3 gives
                // desc([ff2222]1/3[000000]), and conditions after the first are preceded by five
                // spaces.
                if (_task.target[j].finishedCount == _task.target[j].requireCount) //完成
                {
                    _task.target0 += _task.target[j].desc + "([00CC00]" + _task.target[j].finishedCount + "/" + _task.target[j].requireCount + "[000000])";
                }
                else //未完成
                {
                    _task.target0 += _task.target[j].desc + "([ff2222]" + _task.target[j].finishedCount + "/" + _task.target[j].requireCount + "[000000])";
                }
            }

            ISFSArray finish_reward = task.GetSFSArray("finishReward");
            int reward_count = finish_reward.Count;
            _task.reward = new finishReward[reward_count];
            int tool_count = 0;
            for (int k = 0; k < reward_count; k++)
            {
                ISFSObject reward = finish_reward.GetSFSObject(k);
                // tool_count packs tool rewards at the front of reward, so entries past tool_count
                // stay null. Every other reward becomes key:value text, e.g. key gold with value
                // 100 gives gold:100.
                if (reward.GetUtfString("type") == "tool")
                {
                    _task.reward[tool_count] = new finishReward();
                    _task.reward[tool_count].type = reward.GetUtfString("type");
                    _task.reward[tool_count].key = reward.GetUtfString("key");
                    _task.reward[tool_count].value = reward.GetInt("value");
                    _task.reward[tool_count].toolindexName = reward.GetUtfString("indexName");
                    _task.reward[tool_count].tooltype = reward.GetInt("toolType");
                    tool_count++;
                }
                else
                {
                    if (k > 0)
                    {
                        _task.reward0 += "     ";
                    }
                    _task.reward0 += reward.GetUtfString("key") + ":" + reward.GetInt("value").ToString();
                }
            }
            _task.tool_reward_count = tool_count;
            // Tasks of any type other than 2 or 3 are dropped here.
            if (_task.taskType == 2)
            {
                tasklist0.Add(i, _task);
            }
            else if (_task.taskType == 3)
            {
                tasklist1.Add(i, _task);
            }
        }
        int type0count = tasklist0.Count;
        int type1count = tasklist1.Count;
        // The merge gives keys 0..n-1, with type 2 tasks before type 3, and this is the order the
        // rows appear in.
        int count = 0;
        if (type0count > 0)
        {
            foreach (task _task in tasklist0.Values)
            {
                if (_task != null)
                    tasklist_result.Add(count++, _task);
            }
        }
        if (type1count > 0)
        {
            foreach (task _task in tasklist1.Values)
            {
                if (_task != null)
                    tasklist_result.Add(count++, _task);
            }
        }

        tasklist = tasklist_result;

        StartCoroutine(set_info());
    }

    /// <summary>
    /// SetTaskList runs as soon as it is evaluated. Yielding its bool result only delays the
    /// selection of row 0 by one frame, and with no tasks nothing is selected.
    /// </summary>
    IEnumerator set_info()
    {
        yield return SetTaskList();
        if (tasklist.Count > 0)
            SetTaskInfo(0);
    }
    bool SetTaskList()
    {
        // Rows are found by name. Row 0 is the existing task0, and each later row is a clone of
        // task0 named task plus its index, copying task0's local transform so UIGrid can lay it
        // out.
        int count = tasklist.Count;
        Transform g;
        for (int i = 0; i < count; i++)
        {
            task _task = tasklist[i];
            if (i > 0)
            {
                g = task_list.FindChild("task0");
                GameObject go = Instantiate(g.gameObject) as GameObject;

                go.name = "task" + i.ToString();
                go.transform.parent = g.parent;
                go.transform.localPosition = g.localPosition;
                go.transform.localRotation = g.localRotation;
                go.transform.localScale = g.localScale;
            }
            g = task_list.FindChild("task" + i.ToString());
            UILabel task_type = g.FindChild("task_type").GetComponent<UILabel>();
            UILabel task0 = g.FindChild("task").GetComponent<UILabel>();
            UISlicedSprite background = g.FindChild("Background").GetComponent<UISlicedSprite>();
            task_type.enabled = true;
            task0.enabled = true;
            background.enabled = true;
            // Type 2 gets a green tag and type 3 a blue one; no other type reaches this point
            // because GetTask drops them.
            if (_task.taskType == 2)
            {
                task_type.text = "[00CC00](主)";
            }
            else if (_task.taskType == 3)
            {
                task_type.text = "[00aeef](支)";
            }
            task0.text = _task.taskName;

            // The row's TaskClick stores this tasklist key, so clicking the row selects this task.
            g.GetComponent<TaskClick>().SetId(i);
        }
        task_list.GetComponent<UIGrid>().Reposition();
        return true;
    }

    /// <summary>
    /// Shows the details of tasklist[num]; num must be a valid key whose row task plus num already
    /// exists. Only the first tool_reward_count entries of reward are read, and these are the
    /// packed tool rewards.
    /// </summary>
    public void SetTaskInfo(int num)
    {
        // Unchecks the previous row before checking the new one, so only one Checkmark shows.
        if (taskid != -1)
        {
            UISprite pre_check = task_list.FindChild("task" + taskid).FindChild("Checkmark").GetComponent<UISprite>();
            pre_check.enabled = false;
        }
        UISprite check = task_list.FindChild("task" + num).FindChild("Checkmark").GetComponent<UISprite>();
        check.enabled = true;
        target0.text = string.Empty;
        reward0.text = string.Empty;
        reset_tool();
        _Taskid = num;
        taskid = num;
        task _task = tasklist[num];

        amt = tasklist[num].task_amt;
        task_info.text = _task.taskDesc;
        int target_count = _task.target.Length;
        target0.text = _task.target0;
        int reward_count = _task.tool_reward_count;
        bool isbase = true;
        Transform g = reward_tool.FindChild("reward_tool0");
        reward0.text = _task.reward0;
        // The first tool reward reuses reward_tool0; each later one clones the slot filled just
        // before it and is named reward_tool plus its index.
        for (int i = 0; i < reward_count; i++)
        {
            if (g.name == "reward_tool0" && isbase)
            {
                isbase = false;
            }
            else
            {
                GameObject go = Instantiate(g.gameObject) as GameObject;
                go.name = "reward_tool" + i.ToString();
                go.transform.parent = g.parent;
                go.transform.localPosition = g.localPosition;
                go.transform.localRotation = g.localRotation;
                go.transform.localScale = g.localScale;
                g = go.transform;
            }
            UISprite icon = g.FindChild("icon").GetComponent<UISprite>();
            UILabel name = g.FindChild("name").GetComponent<UILabel>();
            UISprite kuang = g.FindChild("kuang").GetComponent<UISprite>();
            kuang.enabled = true;
            name.enabled = true;

            // The icon uses the first atlas in the list that contains the sprite; if no atlas
            // does, the icon keeps its current atlas but still takes the sprite name.
            string picname_ = _System.dateBase.toolinfo[_task.reward[i].toolindexName].tu_name;
            foreach (UIAtlas item in atlas)
            {
                if (item.GetSprite(picname_) != null)
                {
                    icon.atlas = item;
                    break;
                }
            }

            icon.spriteName = picname_;
            icon.enabled = true;
            name.text = _task.reward[i].key;

            reward_tool.GetComponent<UIGrid>().Reposition();
        }
    }

    /// <summary>
    /// Maps a task id string to a tips_step value on uiManager; an unknown id leaves tips_step
    /// unchanged, and the id is stored on uiManager in every case. For id 20013, the value saved to
    /// PlayerPrefs differs from the one set in memory.
    /// </summary>
    private void freshman_task(string _taskid)
    {
        Debug.Log(_taskid);
        switch (_taskid)
        {
            case "20001":
                UISystemManager.uiManager.tips_step = 9;
                break;
            case "20002":
                UISystemManager.uiManager.tips_step = 14;
                break;
            case "20003":
                UISystemManager.uiManager.tips_step = 21;
                break;
            case "20004":
                UISystemManager.uiManager.tips_step = 31;
                break;
            case "20005":
                UISystemManager.uiManager.tips_step = 52;
                break;
            case "20006":
                UISystemManager.uiManager.tips_step = 58;
                break;
            case "20007":
                UISystemManager.uiManager.tips_step = 67;
                break;
            case "20008":
                UISystemManager.uiManager.tips_step = 75;
                break;
            case "20009":
                UISystemManager.uiManager.tips_step = 84;
                break;
            case "20010":
                UISystemManager.uiManager.tips_step = 91;
                break;
            case "20011":
                UISystemManager.uiManager.tips_step = 100;
                break;
            case "20012":
                UISystemManager.uiManager.tips_step = 109;
                break;
            case "20013":
                UISystemManager.uiManager.tips_step = 117;
                PlayerPrefs.SetInt("tips_step", 116);
                break;
        }
        UISystemManager.uiManager.taskid = _taskid;
    }

    private void Click_daytask()
    {
        _System.netWorld.SendQuestionScenceInfo("Task.getDailyTaskList", true);
    }

    /// <summary>
    /// Runs only while both the weak-guide flag and the new-player flag are set, and checks every
    /// half second by restarting itself after each wait.
    /// </summary>
    IEnumerator SetWeakGuide()
    {
        if (!WeakGuide.isWeakGuide)
        {
            yield break;
        }
        if (!GameDate.isNewPlay)
        {
            yield break;
        }
        yield return new WaitForSeconds(0.5f);
        Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
        WeakGuide w = weak_.GetComponent<WeakGuide>();
        // Any selection other than row 0, including no selection (-1), hides the arrow. With row 0
        // selected, the arrow is pointed at goon once, guarded by setps.
        if (taskid != 0)
        {
            w.SetArrowEnable(false);
            setps = -1;
        }
        else if (setps != 0)
        {
            setps = 0;
            w.SetArrow(transform.FindChild("goon").position, w.strDes[1], eArrowType.left);
        }

        StartCoroutine(SetWeakGuide());
        yield break;
    }
}
