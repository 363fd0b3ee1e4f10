/*
 * Shows a task-completion popup. Awake puts it on the tip layer and plays a sound, and set_info
 * fills the task name, the tool reward slots and the reward text from the server's task object.
 * destroy removes the popup once the tween on child miss has stopped.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class mission_complate_manager : MonoBehaviour
{
    public UILabel name;
    public UILabel reward;
    public Transform reward_tool;
    public UIAtlas atl_item;
    public UIAtlas cailiao;
    public UIAtlas baoshi;

    // Use this for initialization
    void Awake()
    {
        UISystemManager.uiManager.setlayer(transform, GameLayer.Tip);
        _System.music_manager.Play_effect(music_name.levelup, 1f);
    }

    /// <summary>
    /// Tool rewards fill slots in order: the first reuses reward_tool0, and each later one clones
    /// the previous slot and shifts the slot container 60 units left. Three tool rewards therefore
    /// move the container 120 units.
    /// </summary>
    public void set_info(ISFSObject task)
    {
        name.text = task.GetUtfString("taskName");
        ISFSArray finish_reward = task.GetSFSArray("finishReward");
        Transform g = reward_tool.FindChild("reward_tool0");
        int reward_count = finish_reward.Count;
        bool isbase = true;
        for (int i = 0; i < reward_count; i++)
        {
            ISFSObject reward_item = finish_reward.GetSFSObject(i);
            string key = reward_item.GetUtfString("key");
            int value = reward_item.GetInt("value");
            string type = reward_item.GetUtfString("type");
            if (type == "tool")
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
                    Transform main = g.parent;
                    Vector3 p = main.localPosition;
                    p.x -= 60;
                    main.localPosition = p;
                }
                UILabel _name = g.FindChild("name").GetComponent<UILabel>();
                UISprite kuang = g.FindChild("kuang").GetComponent<UISprite>();
                _name.enabled = true;
                kuang.enabled = true;
                string indexName = reward_item.GetUtfString("indexName");
                string picname_ = _System.dateBase.toolinfo[indexName].tu_name;
                _name.text = key;
                UISprite icon = g.FindChild("icon").GetComponent<UISprite>();

                // Atlases are tried in the order atl_item, cailiao, baoshi; if none has the
                // sprite, the icon keeps its current atlas.
                if (atl_item.GetSprite(picname_) != null)
                {
                    icon.atlas = atl_item;
                }
                else if (cailiao.GetSprite(picname_) != null)
                {
                    icon.atlas = cailiao;
                }
                else if (baoshi.GetSprite(picname_) != null)
                {
                    icon.atlas = baoshi;
                }
                icon.spriteName = picname_;
                icon.enabled = true;
            }
            else
            {
                // Non-tool rewards append key and value with nothing between them, e.g. key gold
                // and value 50 add gold50. Every reward whose index is above 0 is preceded by two
                // spaces.
                if (i > 0)
                {
                    reward.text += "  ";
                }
                reward.text += key + value.ToString();
            }

        }
    }
    /// <summary>
    /// Destroys the popup only when the TweenScale on child miss is not enabled; while that tween
    /// is enabled, the call does nothing.
    /// </summary>
    void destroy()
    {
        if (!transform.FindChild("miss").GetComponent<TweenScale>().enabled)
            Destroy(transform.gameObject);
    }
}
