/*
 * Runs the tree's harvest sequence as a coroutine that the caller must start. It switches the tree
 * to its playing state and effect. Then, for each reward, it finds the model matching the index
 * name, clones it under newDropDownList, fills its drop data and flies it from startPos to a
 * random point inside the minPos to maxPos box. It waits intervalTime between rewards and finally
 * returns the tree to its start state.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 仙树新产出掉落道具：仙树摇动，道具从树顶依次飞出落到树下（放在 newDropDownList 下）
/// </summary>
public class GenerateDropDown : MonoBehaviour
{
    //飞出的起点（树顶）
    [SerializeField]
    Vector3 startPos;
    //落点范围
    [SerializeField]
    Vector3 minPos, maxPos;
    //每个道具飞出的间隔
    [SerializeField]
    float intervalTime = 0.2f;

    public IEnumerator GenerateRoutine(dropDownItem[] items)
    {
        LuckyTreeScence scence = GetComponent<LuckyTreeScence>();
        scence.LuckyTreePlay(LuckyTreeStateType.PlayState);
        _System.scence.scenceEffect.PlayLuckyTreeEffect();

        for (int i = 0; i < items.Length; i++)
        {
            for (int j = 0; j < scence.dropDownItemCount.Length; j++)
            {
                // A reward with no matching model spawns nothing but still waits the interval.
                if (items[i].toolIndexName != scence.dropDownItemCount[j].indexName)
                    continue;

                GameObject _item = Instantiate(scence.dropDownItemCount[j].item.gameObject) as GameObject;
                _item.transform.parent = scence.newDropDownList;
                _item.transform.localScale = Vector3.one;
                _item.transform.name = "item";
                _item.GetComponent<DropdownMove>().StartRotation();

                DropDownItemAttribute attribute = _item.GetComponent<DropDownItemAttribute>();
                attribute.item.count = items[i].count;
                attribute.item.indexName = items[i].toolIndexName;
                attribute.item.item = scence.dropDownItemCount[j].item;
                attribute.item.type = DropItemType.tree;

                Vector3 to = new Vector3(Random.Range(minPos.x, maxPos.x), Random.Range(minPos.y, maxPos.y), Random.Range(minPos.z, maxPos.z));
                attribute.ShowNewRes(_item.transform, startPos, to);
                // Only the first matching model is used.
                break;
            }
            yield return new WaitForSeconds(intervalTime);
        }

        scence.LuckyTreePlay(LuckyTreeStateType.startState);
    }
}
