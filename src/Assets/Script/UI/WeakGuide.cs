/*
 * Drives the soft-guide arrow that points players at UI controls. State is held in static fields,
 * so every instance shares it. NextStrongGuide picks a target for the current step and starts
 * FindTransform, which polls a UI panel for a child path until it exists and then places the arrow
 * through SetShowArrow. NextStrongGuide advances _type after each call, and WeakTipShow compares
 * the step just handled with the open panels to decide when to advance again. Other code can use
 * the public SetArrow methods to place the arrow directly, and the SetNewBuilding methods to show
 * the new-building panel or load the building it announces.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeakGuide : MonoBehaviour{
    /// <summary>
    /// Must have children named "arrow" and "Label" plus a TweenPosition component. SetShowArrow,
    /// SetArrowDir and SetArrowEnable dereference these without checks.
    /// </summary>
    public GameObject arrow;
    /// <summary>
    /// Needs a NewBuildingTitle component and a child named "Button", used by SetNewBuildingInfo
    /// and SetArrowNewBuilding.
    /// </summary>
    [SerializeField]
    private GameObject newbuilding;

    /// <summary>
    /// Indexed by eStrDesType cast to int, so the entries must follow the enum order. For example,
    /// eMakeFriends reads strDes[4].
    /// </summary>
    public string[] strDes;
    /// <summary>
    /// Indexed by (int)eBuildingName in SetNewBuildingInfo, so it needs an entry for every building
    /// value used.
    /// </summary>
    public string[] strBuilding;
    enum eStrDesType
    {
        eViewTask,
        eClickGo,
        eHuaTuo,
        eAttackHuaTuo,
        eMakeFriends,
        eSendFriend,
    }


    /// <summary>
    /// Camera pose captured in Start from "Scence/CameraPos" and restored by reset_cam.
    /// </summary>
    private Vector3 cam_pos0;
    private Quaternion cam_pos1;

    [SerializeField]
    private Vector3[] BuildScencePos;

    /// <summary>
    /// Guide step ids. NextStrongGuide advances them with ++, so the ordinal order is the step
    /// order.
    /// </summary>
    enum eWeakType
    {
        eWeak_0,
        eWeak_1,
        eWeak_2,
        eWeak_3,
        eWeak_4,
        eWeak_5,
        eWeak_6,
        eWeak_7,
        eWeak_8,
        eWeak_9,
        eWeak_10,
        eWeak_11,
        eWeak_12,
        eWeak_13,
        eWeak_14,
        eWeak_15,
        eWeak_16,
        eWeak_17,
        eWeak_18,
        eWeak_19,
    }

    public static bool isWeakGuide = false;
    /// <summary>
    /// Mirrors whether the new-building panel is shown. Only SetNewBuildingEnable writes it.
    /// </summary>
    public static bool isShowNewBuilding = false;
    /// <summary>
    /// Slot 0 holds the arrow and slot 1 the new-building panel; Start fills both. The field is
    /// static so that SetGuideObjShow and Setsteps can reach it without an instance. Before any
    /// Start the slots are null, and SetActive then does nothing. The bool[] { true, false } passed
    /// to FindTransform means show the arrow and hide the panel.
    /// </summary>
    static GameObject[] GuideObj = new GameObject[2];
    /// <summary>
    /// Step after the one last handled. NextStrongGuide increments it at the end, which is why
    /// WeakTipShow switches on _type - 1.
    /// </summary>
    static eWeakType _type = eWeakType.eWeak_0;
    /// <summary>
    /// FindObject reads the step for a count from here. A count with no entry throws
    /// KeyNotFoundException.
    /// </summary>
    static Dictionary<int, eWeakType> eWeakTypeList = new Dictionary<int, eWeakType>();

    static bool isReset = false;
    static bool isCanFindMainUI = false;
    static int count = 0;
    /// <summary>
    /// Set from an int by Setsteps. It selects the branch in SetWeakGuide and SetNewBuildButton.
    /// </summary>
    public static eWeakGuideType weakType = eWeakGuideType.eWeak_0;
    /// <summary>
    /// Null slots are skipped by SetActive, so calling this before Start has no effect.
    /// </summary>
    public static void SetGuideObjShow(bool _show)
    {
        for (int i = 0; i < GuideObj.Length; ++i)
        {
            SetActive(GuideObj[i], _show);
        }
    }
    /// <summary>
    /// Becomes true once a FindTransform run has placed the arrow. Pending finders check it after
    /// their wait and exit, so only the first to succeed moves the arrow. NextStrongGuide clears it
    /// before starting the next finder.
    /// </summary>
    static bool isSet = false;

    /// <summary>
    /// Hides the arrow and destroys the "FengmoGuide" and "LianhunGuide" siblings under the arrow's
    /// parent, if they exist. The int is cast with no range check, so a value outside
    /// eWeakGuideType matches no case in SetWeakGuide or SetNewBuildButton.
    /// </summary>
    public static void Setsteps(int _count)
    {
        SetActive(GuideObj[0], false);
        if (GuideObj[0] != null)
        {
            Transform t1 = GuideObj[0].transform.parent.FindChild("FengmoGuide");
            if (t1 != null)
            {
                Destroy(t1.gameObject);
            }
            Transform t2 = GuideObj[0].transform.parent.FindChild("LianhunGuide");
            if (t2 != null)
            {
                Destroy(t2.gameObject);
            }
        }


        weakType = (eWeakGuideType)_count;
    }

    /// <summary>
    /// Every 0.5 s, re-reads the target and starts a fresh copy of itself until the target exists.
    /// Once MaxFindTime seconds have passed since CurFindTime, it stops.
    /// </summary>
    IEnumerator FindObject(Object _o, int _count, string _Name)
    {
        yield return new WaitForSeconds(0.5f);
        if (Time.time - CurFindTime > MaxFindTime)
        {
            yield break;
        }
        if (_o == null)
        {
            // Only "MainInfo" is re-read from the UI manager. Any other name retries with the same
            // null object until the time limit ends the search.
            switch (_Name)
            {
                case "MainInfo":
                    _o = UISystemManager.uiManager.mainInfo;
                    break;
            }
            StartCoroutine(FindObject(_o, _count, _Name));
        }
        else
        {
            // Target exists: it loads the step mapped to _count and runs it through
            // NextStrongGuide.
            _type = eWeakTypeList[_count];
            isReset = true;
            if (isReset)
            {
                NextStrongGuide();
                isReset = false;
            }
            yield break;
        }

    }



    /// <summary>
    /// Throws if "Scence/CameraPos" is missing. Because GuideObj is static, the most recent
    /// instance to run Start owns both slots and hides them.
    /// </summary>
    void Start()
    {
        cam_pos0 = GameObject.Find("Scence/CameraPos").transform.localPosition;
        cam_pos1 = GameObject.Find("Scence/CameraPos").transform.localRotation;
        GuideObj[0] = arrow;
        GuideObj[1] = newbuilding;
        for (int i = 0; i < GuideObj.Length; ++i)
        {
            SetActive(GuideObj[i], false);
        }
        Debug.Log((int)weakType);
    }

    /// <summary>
    /// Restores the position on CameraPos but applies the rotation to the scene camera itself, then
    /// turns the camera sensor off.
    /// </summary>
    void reset_cam()
    {
        Transform transform_pos = GameObject.Find("Scence/CameraPos").transform;
		transform_pos.localPosition = cam_pos0;
        ScenceManager.Instation._camera.transform.localRotation = cam_pos1;
        CameraMove.isOpenSensor = false;
    }

    /// <summary>
    /// Set once FindTransform places the arrow. WeakTipShow does nothing until it is true.
    /// </summary>
    bool isFindTransform = false;
    float CurFindTime = 0;
    float MaxFindTime = 3f;

    // 加载下一个指引
    void NextStrongGuide()
    {
        isSet = false;
        Debug.Log(_type);
        switch (_type)
        {
            case eWeakType.eWeak_1:
                _System.netWorld.SendQuestionScenceInfo("Task.getTaskList", true);
                this.StartCoroutine(FindTransform(UISystemManager.uiManager.taskUI, "taskUI", "goon", arrow.transform, eArrowType.right, strDes[(int)eStrDesType.eClickGo], GuideObj, new bool[] { true, false }));
                break;

            case eWeakType.eWeak_2:
                this.StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate, "Duplicate", "duplicateBG/Panel/List/1", arrow.transform, eArrowType.left, strDes[(int)eStrDesType.eHuaTuo], GuideObj, new bool[] { true, false }));
                break;
            case eWeakType.eWeak_3:
                // Clicks list entry 1 in code so that the inner-city view opens and
                // "InnerCity/Attack" becomes findable. The duplicate UI must already exist, or
                // this dereferences null.
                UISystemManager.uiManager.duplicate.transform.FindChild("duplicateBG/Panel/List/1").GetComponent<DuplicateClick>().OnClick();
                this.StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate, "Duplicate", "InnerCity/Attack", arrow.transform, eArrowType.right, strDes[(int)eStrDesType.eAttackHuaTuo], GuideObj, new bool[] { true, false }));
                break;



            case eWeakType.eWeak_4:
                break;
            case eWeakType.eWeak_6:
                _System.netWorld.SendQuestionScenceInfo("Task.getTaskList", true);
                this.StartCoroutine(FindTransform(UISystemManager.uiManager.taskUI, "taskUI", "goon", arrow.transform, eArrowType.right, strDes[(int)eStrDesType.eClickGo], GuideObj, new bool[] { true, false }));
                break;
            case eWeakType.eWeak_7:
                this.StartCoroutine(FindTransform(UISystemManager.uiManager.friendUI, "Friend", "List_UI/NoFrindTips", arrow.transform, eArrowType.left, strDes[(int)eStrDesType.eMakeFriends], GuideObj, new bool[] { true, false }));
                break;
            case eWeakType.eWeak_8:
                this.StartCoroutine(FindTransform(UISystemManager.uiManager.friendUI, "Friend", "List_UI/List", arrow.transform, eArrowType.left, strDes[(int)eStrDesType.eMakeFriends], GuideObj, new bool[] { true, false }));
                break;
            case eWeakType.eWeak_9:
                this.StartCoroutine(FindTransform(UISystemManager.uiManager.friendUI, "Friend", "List_UI/Option_Box_Request(Clone)/Btn_Add_Friend", arrow.transform, eArrowType.left, strDes[(int)eStrDesType.eMakeFriends], GuideObj, new bool[] { true, false }));
                break;
            case eWeakType.eWeak_10:
                break;
        }
        // Incrementing past eWeak_19 gives an unnamed value that no case handles.
        _type++;
    }
    // 寻找场景里面的 transform
    IEnumerator FindTransform(Object _transfrom, string _transformName, string _path, Transform _arrow, eArrowType _type, string _text, GameObject[] _obj, bool[] _show)
    {
        Debug.Log("find start:" + _transformName);
        yield return new WaitForSeconds(1);

        if (isSet)
        {
            yield break;
        }

        Transform t_ = null;
        bool isNull = true;

        isFindTransform = false;
        float posY_ = 0;
        switch (_transformName)
        {
            case "mainInfo":
                _transfrom = UISystemManager.uiManager.mainInfo;
                if (_transfrom != null)
                {
                    t_ = UISystemManager.uiManager.mainInfo.transform.FindChild(_path);
                    if (t_ != null)
                    {
                        isNull = false;
                    }
                }
                break;
            case "taskUI":
                _transfrom = UISystemManager.uiManager.taskUI;
                if (_transfrom != null)
                {
                    t_ = UISystemManager.uiManager.taskUI.transform.FindChild(_path);
                    if (t_ != null)
                    {
                        isNull = false;
                    }
                }
                break;
            case "Duplicate":

                _transfrom = UISystemManager.uiManager.duplicate;
                if (_transfrom != null)
                {
                    t_ = UISystemManager.uiManager.duplicate.transform.FindChild(_path);
                    if (t_ != null)
                    {
                        isNull = false;
                        Debug.Log("find start:" + t_.name);
                    }
                }
                break;
            case "Friend":

                _transfrom = UISystemManager.uiManager.friendUI;
                if (_transfrom != null)
                {
                    t_ = UISystemManager.uiManager.friendUI.transform.FindChild(_path);
                    if (t_ != null)
                    {
                        switch (t_.name)
                        {
                            case "NoFrindTips":
                                // "NoFrindTips" is the only target that gets a vertical offset. It
                                // moves the arrow 100 units down.
                                posY_ = -100;
                                break;
                        }
                        isNull = false;
                    }
                }
                break;
        }

        // 物体没找到 
        if (t_ == null)
        {
            yield return new WaitForSeconds(0.5f);
            Debug.Log("find start:" + _transformName);
            if (isNull)
            {
                this.StartCoroutine(FindTransform(_transfrom, _transformName, _path, _arrow, _type, _text, _obj, _show));
            }
        }
        else // 物体找到 并检查 其他物体是否需要显示
        {
            Debug.Log("Arrow set com");
            if (_obj != null)
            {
                // _show is read by the same index as _obj, so it must be at least as long.
                for (int i = 0; i < _obj.Length; ++i)
                {
                    SetActive(_obj[i], _show[i]);
                }
            }
            // Zero means no offset, so the overload without a Y shift is used.
            if (posY_ == 0)
                SetShowArrow(_arrow, t_.position, _type, _text);
            else
                SetShowArrow(_arrow, t_.position, _type, _text, posY_);
            isFindTransform = true;
            isSet = true;
            yield break;
        }

    }

    // 设置指销 显示的位置 方向 文字
    public void SetShowArrow(Transform _arrow, Vector3 _pos, eArrowType _type, string _text)
    {
        _arrow.position = _pos;
        Vector3 arrow_pos_ = _arrow.localPosition;
        arrow_pos_.z = 0;
        switch (_type)
        {
            case eArrowType.left:
                arrow_pos_.x += 130;
                break;
            case eArrowType.right:
                arrow_pos_.x -= 130;
                break;
        }
        _arrow.localPosition = arrow_pos_;
        Debug.Log(arrow_pos_ + "==" + _pos);
        SetArrowDir(_arrow.FindChild("arrow"), _type);
        SetShowArrowText(_arrow.FindChild("Label").gameObject, _text);
    }

    /// <summary>
    /// Same placement with a vertical shift applied before the sideways one. For example, -100 with
    /// a local y of 50 gives -50.
    /// </summary>
    public void SetShowArrow(Transform _arrow, Vector3 _pos, eArrowType _type, string _text, float _posY)
    {
        _arrow.position = _pos;
        Vector3 arrow_pos_ = _arrow.localPosition;
        arrow_pos_.z = 0;
        arrow_pos_.y += _posY;
        switch (_type)
        {
            case eArrowType.left:
                arrow_pos_.x += 130;
                break;
            case eArrowType.right:
                arrow_pos_.x -= 130;
                break;
        }
        _arrow.localPosition = arrow_pos_;
        SetArrowDir(_arrow.FindChild("arrow"), _type);
        SetShowArrowText(_arrow.FindChild("Label").gameObject, _text);
    }

    // 设置指示词
    void SetShowArrowText(GameObject _label, string _text)
    {
        UILabel label = _label.GetComponent<UILabel>();
        if (label == null)
        {
            label = _label.AddComponent<UILabel>();
        }
        label.text = _text;
    }

    // 设置指示方向
    void SetArrowDir(Transform _arrow, eArrowType _type)
    {
        Vector3 scale_ = _arrow.localScale;

        switch (_type)
        {
            case eArrowType.left:
                scale_.x = -Mathf.Abs(scale_.x);
                break;
            case eArrowType.right:
                scale_.x = Mathf.Abs(scale_.x);
                break;
        }
        _arrow.localScale = scale_;
        TweenPosition tp_ = arrow.GetComponent<TweenPosition>();
        tp_.from = arrow.transform.localPosition;
        Vector3 to_ = arrow.transform.localPosition;
        to_.x += 20;
        tp_.to = to_;
    }

    // static 设置物体是否active
    static void SetActive(GameObject _o, bool _show)
    {
        Debug.Log("call SetActive::" + _show + "   ");
        if (_o == null)
        {
            return;
        }
        _o.SetActiveRecursively(_show);
    }

    /// <summary>
    /// Polls progress for the step just handled (_type - 1). When the player has opened the next
    /// panel, it calls NextStrongGuide; otherwise it shows or hides the arrow to match the open UI.
    /// </summary>
    void WeakTipShow()
    {
        if (!isFindTransform)
        {
            return;
        }

        switch (_type - 1)
        {
            case eWeakType.eWeak_0:
                if (UISystemManager.uiManager.taskUI != null)
                {
                    NextStrongGuide();
                }
                else
                {
                    if (UISystemManager.uiManager.mainInfo == null)
                    {
                        SetActive(arrow, false);
                    }
                }
                break;
            case eWeakType.eWeak_1:
                SetTaskUIInfo();
                if (UISystemManager.uiManager.duplicate != null)
                {
                    NextStrongGuide();
                }
                break;
            case eWeakType.eWeak_2:
                if (UISystemManager.uiManager.duplicate == null)
                {
                    SetActive(arrow, false);
                }
                else
                {
                    SetActive(arrow, true);
                    if (UISystemManager.uiManager.duplicate.transform.FindChild("InnerCity") != null)
                    {
                        NextStrongGuide();
                    }
                }
                break;
            case eWeakType.eWeak_3:

                // This step is only followed for city 1. Any other city returns without changes.
                if (InnerCity.ChengID != 1)
                {
                    return;
                }
                Transform InnerCityui = UISystemManager.uiManager.transform.FindChild("Duplicate/InnerCity");
                if (InnerCityui == null)
                {
                    // The inner-city view has closed, so the step rewinds to eWeak_2.
                    // NextStrongGuide then points at list entry 1 again and leaves _type at
                    // eWeak_3.
                    _type = eWeakType.eWeak_2;
                    NextStrongGuide();
                    return;
                }
                // Choice 7 is the one this step waits for. Once the battle UI opens, the guide
                // moves on and hides the arrow.
                if (InnerCity.ChooseID == 7)
                {
                    // 战斗报告
                    if (UISystemManager.uiManager.battlerUI != null)
                    {
                        NextStrongGuide();
                        SetActive(arrow, false);
                        return;
                    }
                    SetActive(arrow, true);
                }
                else
                {
                    SetActive(arrow, false);
                }
                break;
            case eWeakType.eWeak_4:
                SetActive(arrow, false);
                break;
            case eWeakType.eWeak_5:
                if (UISystemManager.uiManager.taskUI != null)
                {
                    NextStrongGuide();
                }
                else
                {
                    if (UISystemManager.uiManager.mainInfo == null)
                    {
                        SetActive(arrow, false);
                    }
                }
                break;
            case eWeakType.eWeak_6:
                SetTaskUIInfo();
                if (UISystemManager.uiManager.friendUI != null)
                {
                    NextStrongGuide();
                }
                break;
            case eWeakType.eWeak_7:
                // friendUI must exist here, since the lookup dereferences it directly. The tip
                // disappearing and the list gaining children both mean a friend entry is shown.
                Transform friendListTip = UISystemManager.uiManager.friendUI.transform.FindChild("List_UI/NoFrindTips");
                if (friendListTip == null)
                {
                    SetActive(arrow, false);
                    Transform friendListChild = UISystemManager.uiManager.friendUI.transform.FindChild("List_UI/List");
                    if (friendListChild.GetChildCount() > 0)
                    {
                        NextStrongGuide();
                    }
                }
                else
                {
                    SetActive(arrow, true);
                }
                break;
            case eWeakType.eWeak_8:


                Transform friendlist = UISystemManager.uiManager.friendUI.transform.FindChild("List_UI/List");
                if (friendlist == null)
                {
                    SetActive(arrow, false);
                }
                else
                {
                    SetActive(arrow, true);
                    // The request option box appearing means the player opened an entry, so the
                    // guide advances.
                    Transform fuc = UISystemManager.uiManager.friendUI.transform.FindChild("List_UI/Option_Box_Request(Clone)");
                    if (fuc != null)
                    {
                        NextStrongGuide();
                    }

                }

                break;
        }


    }
    void LateUpdate()
    {
    }



    /// <summary>
    /// Hides the arrow while a task is selected (taskid not 0) and shows it otherwise. Without a
    /// "_Task" child nothing changes.
    /// </summary>
    void SetTaskUIInfo()
    {
        Transform _task = UISystemManager.uiManager.transform.FindChild("_Task");
        if (_task != null)
        {
            if (_task.GetComponent<TaskManager>().taskid != 0)
            {
                SetActive(arrow, false);
            }
            else
            {
                SetActive(arrow, true);
            }
        }
    }

    /// <summary>
    /// Shows the arrow only when the inner-city view is open with choice 7. If the duplicate UI or
    /// InnerCity is missing, nothing changes.
    /// </summary>
    void SetDuplicateCity()
    {
        if (UISystemManager.uiManager.duplicate == null)
        {
            return;
        }
        if (!UISystemManager.uiManager.duplicate.transform.FindChild("InnerCity"))
        {
            return;
        }
        if (InnerCity.ChooseID == 7)
        {
            SetActive(arrow, true);
        }
        else
        {
            SetActive(arrow, false);
        }
    }

    /// <summary>
    /// For eWeak_0, starts a finder for every panel currently open. Whichever succeeds first sets
    /// isSet, and the rest stop at their check.
    /// </summary>
    void SetWeakGuide()
    {
        if (isSet)
        {
            return;
        }
        UIManager uiManager_ = UISystemManager.uiManager;
        switch (weakType)
        {
            case eWeakGuideType.eWeak_0:
                if (uiManager_.mainInfo != null)
                {
                    Debug.LogError("main");
                    this.StartCoroutine(FindTransform(UISystemManager.uiManager.mainInfo, "mainInfo", "tool/tool_s/task", arrow.transform, eArrowType.left, strDes[(int)eStrDesType.eViewTask], GuideObj, new bool[] { true, false }));
                }
                if (uiManager_.taskUI != null)
                {
                    Debug.LogError("task");
                    this.StartCoroutine(FindTransform(UISystemManager.uiManager.taskUI, "taskUI", "goon", arrow.transform, eArrowType.right, strDes[(int)eStrDesType.eClickGo], GuideObj, new bool[] { true, false }));
                }
                if (uiManager_.duplicate != null)
                {
                    if (uiManager_.duplicate.transform.FindChild("InnerCity"))
                    {
                        // 分别为 找窄物体的 Transform 位置 文字 箭头方向
                        this.StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate, "Duplicate", "InnerCity/Attack", arrow.transform, eArrowType.right, strDes[(int)eStrDesType.eAttackHuaTuo], GuideObj, new bool[] { true, false }));
                    }
                    else
                    {
                        this.StartCoroutine(FindTransform(UISystemManager.uiManager.duplicate, "Duplicate", "duplicateBG/Panel/List/1", arrow.transform, eArrowType.left, strDes[(int)eStrDesType.eHuaTuo], GuideObj, new bool[] { true, false }));

                    }
                }
                break;


        }
        // Each finder suspends at its first wait, so isSet is still false here. The arrow is
        // hidden until a finder shows it through its _show flags.
        if (!isSet)
        {
            SetActive(arrow, false);
        }
    }

    void SetMainUIArrow()
    {
        if (UISystemManager.uiManager.mainInfo == null)
        {
            return;
        }
        switch (weakType)
        {
            case eWeakGuideType.eWeak_0:
                if (UISystemManager.uiManager.mainInfo.transform.FindChild("tool/tool_s/task"))
                {
                }
                break;
        }

    }

    /// <summary>
    /// Uses _pos as a local position directly, with no world conversion and no 130-unit side
    /// offset, then shows the arrow.
    /// </summary>
    public void SetArrowBuild(Vector3 _pos, string _text, eArrowType _type)
    {
        arrow.transform.localPosition = _pos;
        SetArrowDir(arrow.transform.FindChild("arrow"), _type);
        SetShowArrowText(arrow.transform.FindChild("Label").gameObject, _text);
        SetArrowEnable(true);
    }

    /// <summary>
    /// Same placement as SetShowArrow on the arrow field, after which the arrow is enabled.
    /// </summary>
    public void SetArrow(Vector3 _pos, string _text, eArrowType _type)
    {
        arrow.transform.position = _pos;
        Vector3 arrow_pos_ = arrow.transform.localPosition;
        arrow_pos_.z = 0;
        switch (_type)
        {
            case eArrowType.left:
                arrow_pos_.x += 130;
                break;
            case eArrowType.right:
                arrow_pos_.x -= 130;
                break;
        }
        arrow.transform.localPosition = arrow_pos_;
        SetArrowDir(arrow.transform.FindChild("arrow"), _type);
        SetShowArrowText(arrow.transform.FindChild("Label").gameObject, _text);
        SetArrowEnable(true);
    }

    /// <summary>
    /// Y offset applied before the sideways shift, as in the SetShowArrow overload.
    /// </summary>
    public void SetArrow(Vector3 _pos, string _text, eArrowType _type, float _offetY)
    {
        arrow.transform.position = _pos;
        Vector3 arrow_pos_ = arrow.transform.localPosition;
        arrow_pos_.z = 0;
        arrow_pos_.y += _offetY;
        switch (_type)
        {
            case eArrowType.left:
                arrow_pos_.x += 130;
                break;
            case eArrowType.right:
                arrow_pos_.x -= 130;
                break;
        }
        arrow.transform.localPosition = arrow_pos_;
        SetArrowDir(arrow.transform.FindChild("arrow"), _type);
        SetShowArrowText(arrow.transform.FindChild("Label").gameObject, _text);
        SetArrowEnable(true);
    }

    public void SetArrowEnable(bool _isShow)
    {
        arrow.SetActiveRecursively(_isShow);
    }

    /// <summary>
    /// Scene building clicks are blocked while the panel is shown and allowed again when it is
    /// hidden.
    /// </summary>
    public void SetNewBuildingEnable(bool _isShow)
    {
        newbuilding.SetActiveRecursively(_isShow);
        ScenceManager.isClickScenceBuilding = !_isShow;
        isShowNewBuilding = _isShow;
    }
    /// <summary>
    /// The title coroutine is started on this component, so it depends on this object staying
    /// active rather than on newbuilding.
    /// </summary>
    public void SetNewBuildingInfo(eBuildingName _buildName)
    {
        Debug.Log((int)_buildName);
        this.StartCoroutine(newbuilding.GetComponent<NewBuildingTitle>().SetInform(strBuilding[(int)_buildName], _buildName));

        
    }

    public void SetArrowNewBuilding(string _text, eArrowType _type)
    {
        // Targets the panel's "Button" child through the world-position SetArrow, so the arrow
        // gets the 130-unit side offset.
        SetArrow(newbuilding.transform.FindChild("Button").position, _text, _type);
    }

    /// <summary>
    /// Hides the panel, which re-enables scene clicks, and hides the arrow for the listed steps.
    /// Steps eWeak_3, 8, 11 and 14 also load their building through the BuildingManager coroutine.
    /// Unlisted steps leave the arrow as it is.
    /// </summary>
    void SetNewBuildButton()
    {
        SetNewBuildingEnable(false);
        Debug.Log((int)weakType);
        switch (weakType)
        {
            case eWeakGuideType.eWeak_2:
                SetArrowEnable(false);
                break;
            case eWeakGuideType.eWeak_3:
                this.StartCoroutine(ScenceManager.Building.LoadBuilding("challenge"));
                SetArrowEnable(false);
                break;
            case eWeakGuideType.eWeak_4:
                SetArrowEnable(false);
                break;
            case eWeakGuideType.eWeak_7:
                SetArrowEnable(false);
                break;
            case eWeakGuideType.eWeak_8:
                this.StartCoroutine(ScenceManager.Building.LoadBuilding("relay"));
                SetArrowEnable(false);
                break;
            case eWeakGuideType.eWeak_11:
                this.StartCoroutine(ScenceManager.Building.LoadBuilding("jade"));
                SetArrowEnable(false);
                break;
            case eWeakGuideType.eWeak_13:
                SetArrowEnable(false);
                break;
            case eWeakGuideType.eWeak_14:
                this.StartCoroutine(ScenceManager.Building.LoadBuilding("luckyTree"));
                // Runs right after the load starts, not after it finishes, because StartCoroutine
                // returns at the load's first yield.
                _System.scence.scenceEffect.SetIsWater(LuckyTreeScence.isWaterAble);
                SetArrowEnable(false);
                break;
            case eWeakGuideType.eWeak_15:
                SetArrowEnable(false);
                break;
        }
    }
}
