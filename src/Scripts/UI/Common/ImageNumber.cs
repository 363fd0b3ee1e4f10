/*
 * Draws an integer as a row of sprite children centered on this transform, one per character of
 * its decimal text. When isUseRank is set, the values 1 to 3 show a single rank sprite instead.
 * SetNum before Start only stores the value, because Start does the first draw and then sets
 * isInited so later SetNum calls redraw at once.
 */
using UnityEngine;

public class ImageNumber : MonoBehaviour
{

    public int num;
    bool isInited;

    public bool isUseRank;


    public string PRE_STR = "num_red_";
    public string RANK_PRE = "rank_";

    public string NUM_PATH = "UI/Common/ImageNumberItem";
    public string RANK_PATH = "UI/Common/ImageRankItem";

    public float ITEM_WIDTH = 23f;

    void Start()
    {
        UpdateNum();
        isInited = true;
    }

    public void SetNum(int value)
    {
        num = value;
        if (isInited)
        {
            UpdateNum();
        }
    }

    public void SetNum(int value, bool useRank)
    {
        isUseRank = useRank;
        SetNum(value);
    }

    /// <summary>
    /// Clones o under parent, names it prefix plus pos, and copies the template's local scale and
    /// position, which assigning parent would otherwise have changed.
    /// </summary>
    Transform CreateItem(Transform parent, GameObject o, string prefix, int pos)
    {
        GameObject item = Instantiate(o) as GameObject;
        item.name = prefix + pos;
        Transform trans = item.transform;

        trans.parent = parent;
        trans.localScale = o.transform.localScale;
        trans.localPosition = o.transform.localPosition;
        trans.name = item.name;
        return trans;
    }

    public void UpdateNum()
    {
        // Unity defers Destroy, so the old children stay until the frame ends, but they are never
        // reused.
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
        if (isUseRank && num > 0 && num <= 3)
        {
            //显示奖状
            GameObject temp = Resources.Load(RANK_PATH) as GameObject;
            GameObject item = Instantiate(temp) as GameObject;
            item.name = "" + num;
            Transform trans = item.transform;

            trans.parent = transform;
            trans.localScale = temp.transform.localScale;
            trans.localPosition = new Vector3(0f, 0f);
            trans.name = item.name;

            UISprite uis = trans.GetComponent<UISprite>();
            uis.spriteName = RANK_PRE + num;
        }
        else
        {
            string temNumStr = num.ToString();
            // Starts half a row left of center so the digits end up centered, e.g. 305 with width
            // 23 gives -(3*23/2 - 23/2) = -23, which places the digits at -23, 0 and 23.
            float firstPos = -(temNumStr.Length * ITEM_WIDTH / 2 - ITEM_WIDTH / 2);
            GameObject temp = Resources.Load(NUM_PATH) as GameObject;
            for (int i = 0; i < temNumStr.Length; i++)
            {
                GameObject item = Instantiate(temp) as GameObject;
                item.name = "" + i;
                Transform trans = item.transform;
                
                trans.parent = transform;
                trans.localScale = temp.transform.localScale;
                trans.localPosition = new Vector3(firstPos, 0f);
                trans.name = item.name;

                UISprite uis = trans.GetComponent<UISprite>();
                uis.spriteName = PRE_STR + temNumStr[i];
                firstPos+=ITEM_WIDTH;
            }
        }
    }
}
