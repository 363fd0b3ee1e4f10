/*
 * Attached to a dropped item model. item holds its drop data, ShowNewRes animates a new drop, and
 * SetRotation restarts the spin that DropdownMove runs. isOpenPlay is static, so one flag pauses
 * or resumes every item's spin.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 场景中掉落道具模型（仙树掉落 "item"、boss掉落 "bossItem"）的属性
/// 点中时 ScenceManager 读取 item 发给服务器
/// </summary>
public class DropDownItemAttribute : MonoBehaviour
{
    public LuckyTreeScence.DropDownItem item;

    //场景显示时道具旋转，弹窗弹出时为false（LuckyTreeScence.SetIsShowScecneItem）
    public static bool isOpenPlay = true;

    //飞出的时间
    [SerializeField]
    float flyTime = 0.5f;

    //恢复旋转
    public void SetRotation()
    {
        DropdownMove move = GetComponent<DropdownMove>();
        if (move != null)
            move.StartRotation();
    }

    //新产出的道具从from飞到to，再落到地面
    public void ShowNewRes(Transform item, Vector3 from, Vector3 to)
    {
        StartCoroutine(FlyRoutine(item, from, to));
    }

    IEnumerator FlyRoutine(Transform _item, Vector3 from, Vector3 to)
    {
        _item.localPosition = from;
        float t = 0;
        while (t < flyTime)
        {
            t += Time.deltaTime;
            // t / flyTime can exceed 1 on the last frame, but Lerp clamps it, so the item ends
            // exactly on the target.
            _item.localPosition = Vector3.Lerp(from, to, t / flyTime);
            yield return null;
        }
        Vector3 ground = to;
        // The item lands straight below the peak, at local height 0.
        ground.y = 0f;
        t = 0;
        while (t < flyTime)
        {
            t += Time.deltaTime;
            _item.localPosition = Vector3.Lerp(to, ground, t / flyTime);
            yield return null;
        }
        _item.localPosition = ground;
    }
}
