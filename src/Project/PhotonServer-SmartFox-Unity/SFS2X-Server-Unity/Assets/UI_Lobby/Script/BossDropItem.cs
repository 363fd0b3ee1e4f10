/*
 * Spawns the boss's reward items under a given parent when run as a coroutine. Each ItemList entry
 * is matched to a model by index name, cloned at the boss position and sent flying to a random
 * nearby spot. The pickup index travels in the clone's DropDownItemAttribute. ItemList is cleared
 * at the end, so a second run spawns nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 场景中的世界Boss模型上：Boss死后在周围掉落奖励道具（"bossItem"），点中后拾取
/// </summary>
public class BossDropItem : MonoBehaviour
{
    public class CDropItem
    {
        //拾取时发给服务器的index
        public int id;
        public string toolIndexName;
        public DropItemType type;
    }

    //WorldBossManager.SetgetWorldBossDeadRewardInfo 填入
    public List<CDropItem> ItemList = new List<CDropItem>();

    //掉落范围（以Boss为中心）
    [SerializeField]
    float range = 60f;

    //飞起的高度
    [SerializeField]
    float height = 25f;

    public IEnumerator BossInstanceDropItem(Transform parent)
    {
        LuckyTreeScence.DropDownItem[] models = _System.scence.Resoure.bossDropItem;
        if (models == null || parent == null)
            yield break;

        // Boss position in the parent's local space, since the clones are placed by localPosition.
        Vector3 from = parent.InverseTransformPoint(transform.position);
        for (int i = 0; i < ItemList.Count; i++)
        {
            CDropItem drop = ItemList[i];
            for (int j = 0; j < models.Length; j++)
            {
                if (models[j].indexName != drop.toolIndexName)
                    continue;

                GameObject _item = Instantiate(models[j].item.gameObject) as GameObject;
                _item.transform.parent = parent;
                _item.transform.localPosition = from;
                _item.transform.localScale = Vector3.one;
                _item.transform.name = "bossItem";

                DropDownItemAttribute _attr = _item.GetComponent<DropDownItemAttribute>();
                // Creates the item data when the prefab has none, so the fields below can be set.
                if (_attr.item == null)
                    _attr.item = new LuckyTreeScence.DropDownItem();
                _attr.item.item = models[j].item;
                _attr.item.indexName = drop.toolIndexName;
                // count carries the pickup id, not an amount.
                _attr.item.count = drop.id;
                _attr.item.type = drop.type;

                // Random x and z within ±range, raised by height. With 60 and 25 and a start at
                // (0,0,0), the target lies between (-60,25,-60) and (60,25,60).
                Vector3 to = from + new Vector3(Random.Range(-range, range), height, Random.Range(-range, range));
                _attr.ShowNewRes(_item.transform, from, to);
                break;
            }
            // Waits 0.1 s after each entry, matched or not, to stagger the drops.
            yield return new WaitForSeconds(0.1f);
        }
        ItemList.Clear();
    }
}
