/*
 * Manages the lucky tree scene: it turns server replies into dropped-item models around the tree,
 * keeps the water state in step with the scene effects, removes items when they are picked, and
 * plays the tree animation. SetGetLuckyTreeInfo is the entry point for tree data. It builds the
 * full item list only while m_firstGet is set, and the item coroutine clones prefabs through
 * InstantiateItem, whose positions come from RandomPos. DestroyAllitem clears both parent
 * transforms and sets m_firstGet again, so the next reply rebuilds the scene.
 * RequestOtherLuckyTree relies on this when it switches to another user's tree.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using System;


/// <summary>
/// 管理场景仙树相关逻辑
/// </summary>
public class LuckyTreeScence : MonoBehaviour
{

    //随机刷新掉落道具模型最大值
    public DropDownItem[] dropDownItemCount;

    public DropDownItem[] bossDropItem;

    //刷新的起始位置
    [SerializeField]
    Vector3[]
        StartPos;

    /// <summary>
    /// Bounds for RandomPos. They go to the int overload of UnityEngine.Random.Range, so xMax and
    /// zMax are exclusive.
    /// </summary>
    [SerializeField]
    int
        xMax,
        xMin;
    [SerializeField]
    int
        zMax,
        zMin;

    //父物体
    [SerializeField]
    public Transform
        newDropDownList;
    [SerializeField]
    public Transform
        DropDownList;
    [SerializeField]
    Transform
        LuckyTreeMod;
  
    LuckyTreeStateType type;

    [SerializeField]
    private float
        IntervalTime;
    [SerializeField]
    int
        time;

    [Serializable]
    public class DropDownItem
    {
        public Transform
            item;
        public string
            indexName;
        public int
            count;
        public DropItemType
            type;
    }

    /// <summary>
    /// Rectangles on the x/z plane, paired by index: entry i of Max and entry i of Min bound one
    /// blocked area.
    /// </summary>
    [SerializeField]
    private Vector2[]
        ShieldingPosMax, ShieldingPosMin;

    /// <summary>
    /// Set by isShieldingRangePos to an edge corner of the blocked rectangle that was hit, or to
    /// zero when none was hit. RandomPos reads it right after the check.
    /// </summary>
    private Vector2 RangPosX;

    private int RangIndexPosType;

    /// <summary>
    /// Each is 0 or 1. They pick the min or the max edge of the hit rectangle on each axis.
    /// </summary>
    private int rangCountX, rangCountY;

    /// <summary>
    /// Static copy of the last waterAble value received, so that other scripts can read it without
    /// a reference to this component.
    /// </summary>
    public static bool isWaterAble = false;

    private LuckyTreeDropDownItem dropItem = new LuckyTreeDropDownItem();

    public static bool g_smallLoad;

    /// <summary>
    /// Clones prefab slot count and fills its DropDownItemAttribute from the server entry. The type
    /// is always set to tree. New items are handed to ShowNewRes with a start point and a
    /// destination. Existing items are placed straight at a random spot with y forced to 0, whereas
    /// RandomPos itself returns y 25.
    /// </summary>
    void InstantiateItem(int count, dropDownItem item, Transform _parent, bool isNew, int seed)
    {
        var _item = Instantiate(dropDownItemCount[count].item.gameObject) as GameObject;
        _item.transform.parent = _parent;
        _item.transform.localPosition = StartPos[0];
        _item.transform.localScale = Vector3.one;
        _item.transform.name = "item";

        _item.GetComponent<DropdownMove>().StartRotation();

        DropDownItemAttribute _Item = _item.transform.GetComponent<DropDownItemAttribute>();

        _Item.item.count = item.count;
        _Item.item.indexName = item.toolIndexName;
        _Item.item.item = dropDownItemCount[count].item;
        _Item.item.type = DropItemType.tree;
        
        if (isNew)
        {
            _Item.ShowNewRes(_item.transform, StartPos[1],RandomPos(seed));
        }
        else
        {
            var destPos = RandomPos(seed);
            destPos.y = 0f; 
            _item.transform.localPosition = destPos;
        }
    }

    #region 随机位置在规定范围内

    /// <summary>
    /// Picks a random point and makes up to three attempts to move it out of a blocked rectangle by
    /// snapping x, z or both onto that rectangle's edge. The inside test uses strict inequalities,
    /// so a point on an edge no longer counts as inside. Example: with rectangle (0,0)-(10,10), the
    /// point (5,5) is inside. If RangPosX becomes (10,0) and RTD is 1, x becomes 10 and the next
    /// test fails, which ends the loop. After three attempts the point is returned even if it is
    /// still blocked.
    /// </summary>
    private Vector3 RandomPos(int seed)
    {
        var rang = new Vector3(UnityEngine.Random.Range(xMin, xMax), 25, UnityEngine.Random.Range(zMin, zMax));

        for (int i = 0; isShieldingRangePos(rang.x, rang.z, seed) && i < 3; i++)
        {
            var r = new System.Random();
            var RTD = r.Next(0, 3);
            if (RTD == 1)
            {
                rang.x = RangPosX.x;
            } 
            else if (RTD == 2)
            {
                rang.z = RangPosX.y;
            }
            else
            {
                rang.x = RangPosX.x;
                rang.z = RangPosX.y;
            }
        }
        return rang;
    }

    /// <summary>
    /// Returns true for the first rectangle that strictly contains (x, y), and records the chosen
    /// corner in RangPosX as a side effect. The two min/max choices are drawn again on every call,
    /// so repeated checks of the same point can snap to different corners.
    /// </summary>
    private bool isShieldingRangePos(float x, float y, int seed)
    {
        //这几个位置是被遮挡的 
        RangPosX = Vector2.zero;
        var r1 = System.DateTime.Now.Millisecond + seed;
        rangCountX = new System.Random(r1).Next(0, 2);

        var r = new System.Random();
        r1 = r.Next(0, r1);
        rangCountY = new System.Random(r1).Next(0, 2);

        for (int i = 0; i < ShieldingPosMax.Length; i++)
        {
            if (x < ShieldingPosMax[i].x && x > ShieldingPosMin[i].x && y < ShieldingPosMax[i].y && y > ShieldingPosMin[i].y)
            {
                if (rangCountX == 0)
                    RangPosX.x = ShieldingPosMin[i].x;
                else
                    RangPosX.x = ShieldingPosMax[i].x;
                if (rangCountY == 0)
                    RangPosX.y = ShieldingPosMin[i].y;
                else
                    RangPosX.y = ShieldingPosMax[i].y;

                return true;
            }

        }


        return false;
    }
    #endregion

    #region 点击掉落道具，获取奖励回调


    /// <summary>
    /// After a reward reply, refreshes the money display only on the player's own tree, where
    /// accessfrienduserID is 0, and only when Main_UI is open.
    /// </summary>
    public void SetGetDropDownReward(ISFSObject result)
    {
        if (ScenceManager.accessfrienduserID == 0 && UISystemManager.uiManager.transform.FindChild("Main_UI") != null)
            UISystemManager.uiManager.mainInfo.update_money();

    }
    #endregion

    #region 获取仙树信息和初始化场景中掉落道具

    /// <summary>
    /// Reads the waterAble and leftTime keys on every reply. The full dropDownList is rebuilt only
    /// on the first reply after a reset. Entries in newDropDownList are appended to the stored
    /// list, which is never cleared here, and are also passed as a fresh array to GenerateDropDown,
    /// after which the one-key-get button is enabled on whichever UI is open.
    /// </summary>
    public void SetGetLuckyTreeInfo(ISFSObject result)
    {

        dropItem.waterAble = result.GetBool("waterAble");

        dropItem.leftTime = result.GetInt("leftTime");

        if (m_firstGet)
        {
            ISFSArray isfsArray = result.GetSFSArray("dropDownList");
            dropItem.dropDownList = new List<dropDownItem>();
            for (int i = 0; i < isfsArray.Count; i++)
            {
                dropDownItem _item;
                _item = new dropDownItem();
                _item.count = isfsArray.GetSFSObject(i).GetInt("count");
                _item.toolIndexName = (isfsArray.GetSFSObject(i).GetUtfString("toolIndexName"));
                dropItem.dropDownList.Add(_item);
            }
            // An empty list starts no coroutine, so the tree animation and the button are not
            // touched.
            if (isfsArray.Count > 0)
                StartCoroutine(InitScenceDropDownItem(dropItem.dropDownList, DropDownList, false));

            m_firstGet = false;
        }

        ISFSArray dropDownList = result.GetSFSArray("newDropDownList");
        if (dropDownList != null && dropDownList.Count > 0)
        {
            if (dropItem.newDropDownList == null)
                dropItem.newDropDownList = new List<dropDownItem>();
            dropDownItem[] item = new dropDownItem[dropDownList.Count];
            for (int i = 0; i < dropDownList.Count; i++)
            {
                dropDownItem _item;
                _item = new dropDownItem();
                _item.count = dropDownList.GetSFSObject(i).GetInt("count");
                _item.toolIndexName = (dropDownList.GetSFSObject(i).GetUtfString("toolIndexName"));
                dropItem.newDropDownList.Add(_item);
                item[i] = _item;
            }
          
            StartCoroutine(GetComponent<GenerateDropDown>().GenerateRoutine(item));
            if (UISystemManager.uiManager.transform.FindChild("Main_UI"))
                UISystemManager.uiManager.mainInfo.set_onekey_get(true);
            else if (UISystemManager.uiManager.transform.FindChild("Visit_UI"))
                UISystemManager.uiManager.visitUI.set_onekey_get(true);
        }

        // A leftTime of zero or less starts no timer.
        if (dropItem.leftTime > 0)
        {
            SetLuckyTreeTimer(dropItem.leftTime);
        }

        SetIsWater(dropItem.waterAble);
    }
    /// <summary>
    /// Set again to true by ResetGetStatus, which DestroyAllitem calls, so the next info reply
    /// rebuilds the scene from scratch.
    /// </summary>
    private bool m_firstGet = true;

    private void SetIsWater(bool isWater)
    {
        isWaterAble = isWater;
        _System.scence.scenceEffect.SetIsWater(isWater);
    }


    /// <summary>
    /// Sorts the list in place, which also reorders dropItem.dropDownList. It then waits 0.1 s and
    /// clones one model for each entry whose name has a prefab. The entry's index is the seed, so
    /// entries spread their random draws. Names with no prefab are skipped without any message.
    /// </summary>
    IEnumerator InitScenceDropDownItem(List<dropDownItem> list, Transform _parent, bool isNew)
    {
        if (isNew)
        {
            _System.scence.scenceEffect.PlayLuckyTreeEffect();
        }
 

        list.Sort((s1, s2) =>
        {
            return s1.toolIndexName.CompareTo(s2.toolIndexName);
        });

        //等待0.1秒后生成道具。
        yield return new WaitForSeconds(0.1f);
        
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < dropDownItemCount.Length; j++)
           {
               if (list[i].toolIndexName == dropDownItemCount[j].indexName)
               {
  
                        InstantiateItem(j, list[i], _parent, isNew, i);

                   break;
               }
           }

        }


        LuckyTreePlay(LuckyTreeStateType.startState);
        if(UISystemManager.uiManager.transform.FindChild("Main_UI"))
            UISystemManager.uiManager.mainInfo.set_onekey_get(true);
        else if(UISystemManager.uiManager.transform.FindChild("Visit_UI"))
            UISystemManager.uiManager.visitUI.set_onekey_get(true);

    }

    void SetLuckyTreeTimer(int _time)
    {

        _System.Instance.ScenceLuckyTree(_time);

    }

    


    void SetwaterAble()
    {
    }
    #endregion


    #region 销毁场景中所有掉落道具

    /// <summary>
    /// Ignores a null transform.
    /// </summary>
    void DestroyItem(Transform _t)
    {
        if (_t == null)
            return;
        Destroy(_t.gameObject);
    }
    /// <summary>
    /// Destroy is deferred to the end of the frame, so indexing with GetChild(i) still finds every
    /// child while the loop runs.
    /// </summary>
    public void DestroyAllitem()
    {

        int childCount;
        childCount = DropDownList.GetChildCount();
        for (int i = 0; i < childCount; i++)
        {
            Destroy(DropDownList.GetChild(i).gameObject);
        }
        childCount = newDropDownList.GetChildCount();
        for (int i = 0; i < childCount; i++)
        {
            Destroy(newDropDownList.GetChild(i).gameObject);
        }
        ResetGetStatus(true);
    }
    #endregion

    #region 新产出的掉落道具放到dropDownList 中

    /// <summary>
    /// Always takes child 0, because reparenting removes it from newDropDownList and moves the next
    /// child to index 0.
    /// </summary>
    void Transfer()
    {
        int childCount;
        childCount = newDropDownList.GetChildCount();
        for (int i = 0; i < childCount; i++)
        {
            newDropDownList.GetChild(0).parent = DropDownList;
        }

    }
    #endregion

    #region 获取其他用户仙树信息

    /// <summary>
    /// Clears the current scene and sets m_firstGet before sending the request, so the reply for
    /// userID rebuilds the full item list.
    /// </summary>
    public void RequestOtherLuckyTree(int userID)
    {

        DestroyAllitem();
        ISFSObject data = new SFSObject();
        data.PutInt("userId", userID);
        _System.netWorld.Sendqestion("LuckyTree.getLuckyTreeInfo", data, false);
    }
    #endregion


    #region 仙树动画
    /// <summary>
    /// Looks the tree model up again on every call, under ScenceManager.Building. Any state other
    /// than PlayState falls back to the StarState clip, which then loops.
    /// </summary>
    public void LuckyTreePlay(LuckyTreeStateType type)
    {
        LuckyTreeMod = ScenceManager.Building.transform.FindChild("luckyTree");
        if(LuckyTreeMod == null)
        {
            Debug.Log("LuckyTreeMOd is null");
            return;
        }
        var anim = LuckyTreeMod.GetComponent<Animation>();

        string index = "StarState";
        switch (type)
        {
            case LuckyTreeStateType.PlayState:
                index = "PlayState";
                break;
            case LuckyTreeStateType.startState:
                index = "StarState";
                break;
        }

        AnimationState anims = anim[index];
        anims.wrapMode = WrapMode.Loop;
        anim.Play(index);
    }
    #endregion

    #region 服务器主动推送的掉落物品拾取
    /// <summary>
    /// Removes one item whose name and count both match what the server sent. The older parent is
    /// searched first, then the new one. Only the first match is removed, and nothing happens if no
    /// item matches.
    /// </summary>
    public void SeverDeliveryNoticePick(ISFSObject o)
    {

        var indexName = o.GetUtfString("toolIndexName");
        var count = o.GetInt("count");
        int childCount;
        childCount = DropDownList.GetChildCount();
        for (int i = 0; i < childCount; i++)
        {
            var t = DropDownList.GetChild(i).GetComponent<DropDownItemAttribute>();
            if (t.item.indexName == indexName && t.item.count == count)
            {
                DestroyItem(DropDownList.GetChild(i));
                return;
            }
        }
        childCount = newDropDownList.GetChildCount();
        for (int i = 0; i < childCount; i++)
        {
            var t = newDropDownList.GetChild(i).GetComponent<DropDownItemAttribute>();
            if (t.item.indexName == indexName && t.item.count == count)
            {
                DestroyItem(newDropDownList.GetChild(i));
                return;
            }
        }
    }
    #endregion

    #region 弹窗弹出时停止旋转

    /// <summary>
    /// Stores the flag for every DropDownItemAttribute. Only opening calls SetRotation again on
    /// each item in both parents.
    /// </summary>
    public void SetIsShowScecneItem(bool isOpen)
    {
        DropDownItemAttribute.isOpenPlay = isOpen;

        if (!isOpen) return;

        var childCount = DropDownList.GetChildCount();
        for (int i = 0; i < childCount; i++)
        {
            var script = DropDownList.GetChild(i).GetComponent<DropDownItemAttribute>();
            script.SetRotation();
        }
        childCount = newDropDownList.GetChildCount();
        for (int i = 0; i < childCount; i++)
        {
             var script = newDropDownList.GetChild(i).GetComponent<DropDownItemAttribute>();
             script.SetRotation();
        }

    }

    #endregion

    #region 清除仙树上所有掉落物
    /// <summary>
    /// Copies the children into a list first, so destroying them does not disturb the iteration.
    /// </summary>
    private void ClearDropdowns()
    {
        List<Transform> dropdowns = new List<Transform>();
        for (int i = 0; i < DropDownList.GetChildCount(); i++)
        {
            dropdowns.Add(DropDownList.GetChild(i));
        }
        for (int i = 0; i < newDropDownList.GetChildCount(); i++)
        {
            dropdowns.Add(newDropDownList.GetChild(i));
        }

        foreach (var item in dropdowns)
        {
            GameObject.Destroy(item.gameObject);
        }
    }

    /// <summary>
    /// Takes a snapshot of every item, then, one per second, sends a getDropDownReward request with
    /// the item's name and count and destroys the local model without waiting for the reply.
    /// </summary>
    IEnumerator PickupCo()
    {

        List<Transform> items = new List<Transform>();

        for (int i = 0; i < DropDownList.GetChildCount(); i++)
        {
            items.Add(DropDownList.GetChild(i));
        }
        for (int i = 0; i < newDropDownList.GetChildCount(); i++)
        {
            items.Add(newDropDownList.GetChild(i));
        }

        foreach (var item in items)
        {
            var content = new SFSObject();
             DropDownItemAttribute script = item.GetComponent<DropDownItemAttribute>();
            content.PutUtfString("toolIndexName", script.item.indexName);
            content.PutInt("count", script.item.count);
            _System.netWorld.Sendqestion("LuckyTree.getDropDownReward", content, false);

            GameObject.Destroy(item.gameObject);

            yield return new WaitForSeconds(1);
        }

        yield break;
    }
    #endregion



    /// <summary>
    /// Passing true makes the next SetGetLuckyTreeInfo rebuild the full item list.
    /// </summary>
    public void ResetGetStatus(bool get)
    {
        m_firstGet = get;
    }
}
