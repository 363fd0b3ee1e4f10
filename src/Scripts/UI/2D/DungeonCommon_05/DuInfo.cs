/*
 * Shows a dungeon's current and maximum ration counts and a countdown to the next levy. Each
 * SetJunLiang overload that takes server data stores the remaining seconds, then either shows the
 * clock and starts the SetTime coroutine or hides the timer and shows the tips text and gift
 * marker. The tips text is stored only by the CDuplicateInfo overload, and the CputLevyRequest
 * overload reuses what that call saved.
 */
using UnityEngine;
using System.Collections;

public class DuInfo : MonoBehaviour {

    [SerializeField]
    UILabel cur;

    [SerializeField]
    UILabel max;

    [SerializeField]
    UILabel time;

    [SerializeField]
    UISprite zhengji;

    [SerializeField]
    UISprite clock;

    [SerializeField]
    UILabel tips;

    public UITexture gift_warmming;

    string local_tips = string.Empty;

    int remaintime;

    public int GetCoolTime()
    {
        return remaintime;
    }

    public void SetJunLiang(Duplicate.CDuplicateInfo info)
    {
        cur.text = info.ration.ToString();
        max.text ="/"+ info.maxration.ToString();
        local_tips = info.levyTips;
        remaintime = info.remaintime;
        if (info.remaintime != 0)
        {

            
            time.enabled = true;
            clock.enabled = true;
            tips.enabled = false;
            gift_warmming.enabled = false;
            StartCoroutine(SetTime(info.remaintime));
        }
        else
        {
            time.enabled = false;
            clock.enabled = false;
            tips.enabled = true;
            tips.text = local_tips;
            gift_warmming.enabled = true;
        }
    }

    /// <summary>
    /// Also writes the new ration into the parent's Duplicate component, so the parent must carry
    /// one.
    /// </summary>
    public void SetJunLiang(Duplicate.CputLevyRequest p)
    {
        cur.text = p.ration.ToString();
        remaintime = p.remaintime;
        if (p.remaintime != 0)
        {

            time.enabled = true;
            clock.enabled = true;
            tips.enabled = false;
            gift_warmming.enabled = false;
            StartCoroutine(SetTime(p.remaintime));
        }
        else
        {
            time.enabled = false;
            clock.enabled = false;
            tips.enabled = true;
            tips.text = local_tips;
            gift_warmming.enabled = true;
        }
        Transform parObj = this.transform.parent;
        Duplicate parScript = parObj.GetComponent<Duplicate>();
        parScript.curRation = p.ration;

    }
    public void SetJunLiang(int curJunLiang)
    {
        cur.text = curJunLiang.ToString();
        
    }
    /// <summary>
    /// Shows the time without zero padding (3725 gives 1:2:5), waits a second, then restarts itself
    /// with one second less. The argument is checked only after the wait, so a run from 1 shows
    /// 0:0:1 and then 0:0:0 before the clock is hidden. The remaintime field changes only when the
    /// countdown ends, so GetCoolTime returns the start value until then.
    /// </summary>
    IEnumerator SetTime(int remaintime)
    {

        int shi = remaintime / 3600;

        // Integer division happens before the float conversion, so minutes print without decimals.
        float min = (remaintime % 3600) / 60;

        float miao = (remaintime % 60);

        time.text = shi + ":" + min + ":" + miao;
        yield return new WaitForSeconds(1f);
        int time_ = remaintime-1;
        if (remaintime <= 0)
        {
            this.remaintime = remaintime;
            time.enabled = false;
            clock.enabled = false;
            tips.enabled = true;
            tips.text = local_tips;
            time.text = "可征集";
            gift_warmming.enabled = true;
        }
        else
        {
            StartCoroutine(SetTime(time_));
        }
    }
}
