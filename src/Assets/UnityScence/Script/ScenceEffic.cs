/*
 * Animates scene sprite effects by stepping each effect's material texture offset through a table
 * of frame offsets and turning it toward a target point. Self-restarting coroutines do this: each
 * one starts itself again at the end and stops once isOpenEffect is false. Slot indices are fixed.
 * Slots 0–2 are the blacksmith, challenge and hero effects, slot 3 has its own loop with a pause,
 * slot 6 is the tree burst, and slot 7 is the water drop. Awake hides the three building effects,
 * and Start records the water drop's rest position and starts both frame loops. The same file also
 * bobs and billboards the building status tips.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public class ScenceEffic : MonoBehaviour
{
    [SerializeField]
    Transform
        targer;
    [SerializeField]
    Transform
       targerBuilding;
    [SerializeField]
    Vector3
        targerPos;
    /// <summary>
    /// One animated effect. effic holds its renderers, offic the frame offsets, and count the index
    /// of the current frame, which is shared by every renderer in the slot.
    /// </summary>
    [Serializable]
    public class CEffic
    {
        public MeshRenderer[]
            effic;
        public Vector2[]
            offic;
        public int
            count;

    }
    public CEffic[]
        scenceEffic;
    /// <summary>
    /// waterPos is read from slot 7 in Start and then moved up and down by PlayWater.
    /// </summary>
    Vector3
        waterPos,
        silverPos_g,
        silverPos_y;
    [SerializeField]
    private int
        playLuckyEffectMaxCount;
    private int
        playLuckyEffectCurCount;
    private float
        EffectY;
    private bool
        isOpenEffect;

    /// <summary>
    /// Static flag. While it is set, setwater keeps the water drop hidden, and
    /// CloseOneBuildingTip() clears it.
    /// </summary>
    public static bool isHaveruyiguo;
    #region 建筑状态条
    [Serializable]
    public class CBuilding
    {
        public MeshRenderer
            BuildingTip;

        public string name;

        public string strFunction;

        public Vector3 CurPos;

        public int
            StartY;

        public bool isOpen;



    }
    public CBuilding[]
         building;
    #endregion


    /// <summary>
    /// Needs at least eight slots, because slot 7 is read here and the frame loops index up to it.
    /// </summary>
    void Start()
    {
        waterPos = scenceEffic[7].effic[0].transform.localPosition;
        EffectY = waterPos.y;
        SetEffect(true);
    }

    void Awake()
    {
        close_eff();

    }
    public void SetEffect(bool isOpenEffect)
    {
        this.isOpenEffect = isOpenEffect;
        if (isOpenEffect)
        {
            StartCoroutine(EfficUpdate());
            StartCoroutine(Effic1Update());
        }
    }

    void close_eff()
    {
        set_scence_eff("challenge", false);
        set_scence_eff("hero", false);
        set_scence_eff("blacksmith", false);
    }


    /// <summary>
    /// Names other than the three listed are ignored. The fixed effic indices require those slots
    /// to hold at least that many renderers.
    /// </summary>
    public void set_scence_eff(string name, bool on)//设置场景特效开关
    {   

        bool _on = on;

        switch (name)
        {
            case "challenge":
                scenceEffic[1].effic[0].gameObject.SetActiveRecursively(on);
                scenceEffic[1].effic[1].gameObject.SetActiveRecursively(on);          
                scenceEffic[1].effic[2].gameObject.SetActiveRecursively(on);
                scenceEffic[1].effic[3].gameObject.SetActiveRecursively(on);
                break;
            case "blacksmith":
                scenceEffic[0].effic[0].gameObject.SetActiveRecursively(on);
                break;
            case "hero":
                scenceEffic[2].effic[0].gameObject.SetActiveRecursively(on);
                scenceEffic[2].effic[1].gameObject.SetActiveRecursively(on);
                break;

        }


    }



    /// <summary>
    /// Every 0.1 s, applies the current frame of each slot except slot 3. Slots below 6 face
    /// targerBuilding, and the rest face targer. Each count then advances and wraps to 0: with four
    /// offsets the frames run 0,1,2,3,0.
    /// </summary>
    IEnumerator EfficUpdate()
    {
        if (!isOpenEffect)
            yield break;
        for (int i = 0; i < scenceEffic.Length; i++)
        {
            if (i == 3)
                continue;
            for (int j = 0; j < scenceEffic[i].effic.Length; j++)
            {
                scenceEffic[i].effic[j].material.mainTextureOffset = scenceEffic[i].offic[scenceEffic[i].count];
                if (i < 6)
                {
                    scenceEffic[i].effic[j].transform.LookAt(targerBuilding.localPosition + targerPos, new Vector3(0, 90f, 0));
                }
                else
                {
                    scenceEffic[i].effic[j].transform.LookAt(targer.localPosition + targerPos, new Vector3(0, 90f, 0));
                }

 
            }
        }

        yield return new WaitForSeconds(0.1f);

        for (int t = 0; t < scenceEffic.Length; t++)
        {
            if (t != 3)
            {
                scenceEffic[t].count = scenceEffic[t].offic.Length > scenceEffic[t].count + 1 ? scenceEffic[t].count + 1 : 0;
            }
        }


        StartCoroutine(EfficUpdate());
    }

    /// <summary>
    /// Slot 3 steps through its frames every 0.15 s, one step per pass. When count reaches the last
    /// index, the renderers are hidden, count goes back to 0 and the loop waits 2 s. The next pass,
    /// with count at 0, shows the renderers again.
    /// </summary>
    IEnumerator Effic1Update()
    {

        if (!isOpenEffect)
            yield break;

        if (scenceEffic[3].count == scenceEffic[3].offic.Length - 1)
        {
            for (int j = 0; j < scenceEffic[3].effic.Length; j++)
            {
                scenceEffic[3].effic[j].enabled = false;
            }
            
            scenceEffic[3].count = 0;
            yield return new WaitForSeconds(2f);
        }
        else
        {
            if (scenceEffic[3].count == 0)
            {
                for (int j = 0; j < scenceEffic[3].effic.Length; j++)
                {
                    scenceEffic[3].effic[j].enabled = true;
                }
            }
            scenceEffic[3].count = scenceEffic[3].offic.Length > scenceEffic[3].count + 1 ? scenceEffic[3].count + 1 : 0;
            yield return new WaitForSeconds(0.15f);
            
       }
        
        for (int j = 0; j < scenceEffic[3].effic.Length; j++)
        {
            scenceEffic[3].effic[j].material.mainTextureOffset = scenceEffic[3].offic[scenceEffic[3].count];
            scenceEffic[3].effic[j].transform.LookAt(targer.localPosition + targerPos, new Vector3(0, 90f, 0));
        }


        StartCoroutine(Effic1Update());

    }

    /// <summary>
    /// Shows slot 6 from its first offset and starts a limited run. count is not reset here, so
    /// frames continue from where the last run stopped.
    /// </summary>
    public void PlayLuckyTreeEffect()
    {
        scenceEffic[6].effic[0].enabled = true;
        scenceEffic[6].effic[0].material.mainTextureOffset = scenceEffic[6].offic[0];
        scenceEffic[6].effic[0].transform.LookAt(targer.localPosition + targerPos, new Vector3(0, 90f, 0));
        StartCoroutine(PlayTreeEffect());
    }

    /// <summary>
    /// Advances slot 6 every 0.1 s and adds a 0.5 s pause after each wrap to frame 0. Example: with
    /// playLuckyEffectMaxCount 2, the check passes until the third wrap makes the counter 3. The
    /// next pass then hides the effect and resets the counter for the next run.
    /// </summary>
    IEnumerator PlayTreeEffect()
    {
        if (playLuckyEffectCurCount > playLuckyEffectMaxCount)
        {
            playLuckyEffectCurCount = 0;
            scenceEffic[6].effic[0].enabled = false;
            yield break;
        }

        yield return new WaitForSeconds(0.1f);
        scenceEffic[6].effic[0].material.mainTextureOffset = scenceEffic[6].offic[scenceEffic[6].count];

        scenceEffic[6].count = scenceEffic[6].offic.Length > scenceEffic[6].count + 1 ? scenceEffic[6].count + 1 : 0;

        if (scenceEffic[6].count == 0)
        {
            playLuckyEffectCurCount++;
            yield return new WaitForSeconds(0.5f);
        }

        StartCoroutine(PlayTreeEffect());
    }

    public void SetIsWater(bool isWater)
    {
        StartCoroutine(setwater(isWater));
    }

    /// <summary>
    /// Yields once before it looks for the tree. Without a luckyTree model, or after isHaveruyiguo
    /// is set, the drop is hidden whatever isWater says.
    /// </summary>
    IEnumerator setwater(bool isWater)
    {

        yield return new WaitForSeconds(0f);
        Transform LuckyTreeMod = ScenceManager.Building.transform.FindChild("luckyTree");
        if(LuckyTreeMod==null)
        {
            CloseWater();
            yield break;
        }
        //----------------------如意果 采摘后场景不显示水滴
        if(isHaveruyiguo )
        {
            CloseWater();
            yield break;
        }
        Debug.Log(isWater);
        if (isWater)
        {
            ShowWater();
        }
        else
        {
            CloseWater();
        }
    }

    private void ShowWater()
    {
        isCloseWater = false;
        scenceEffic[7].effic[0].enabled = true;

        StartCoroutine(PlayWater(DamageType.plus));
    }

    private bool isCloseWater;
    /// <summary>
    /// Every 0.4 s, moves the drop 0.1 up and then 0.1 down, so it alternates between its rest
    /// height and 0.1 above it. It stops once CloseWater sets isCloseWater or the effects are
    /// turned off.
    /// </summary>
    IEnumerator PlayWater(DamageType type)
    {


        if (!isOpenEffect)
            yield break;


        if (isCloseWater)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.4f);
        switch (type)
        {
            case DamageType.minus:
                waterPos.y -= 0.1f;
                type = DamageType.plus;
                break;
            case DamageType.plus:
                waterPos.y += 0.1f;
                type = DamageType.minus;
                break;
        }
        scenceEffic[7].effic[0].transform.LookAt(targer.localPosition + targerPos, new Vector3(0, 90f, 0));
        scenceEffic[7].effic[0].transform.localPosition = waterPos;
        StartCoroutine(PlayWater(type));
    }
    private void CloseWater()
    {
        isCloseWater = true;
        scenceEffic[7].effic[0].enabled = false;
    }





    #region 建筑状态条

    /// <summary>
    /// tip must be no longer than building. Each open tip restarts its bob from StartY, and the
    /// shared bob loop is started if it is not already running.
    /// </summary>
    public void OpenBuildingTip(bool[] tip)
    {
       

        for (int i = 0; i < tip.Length; i++)
        {
            building[i].isOpen = tip[i];
            building[i].CurPos = building[i].BuildingTip.transform.localPosition;
            building[i].CurPos.y = building[i].StartY;
   
            building[i].BuildingTip.transform.LookAt(targer.localPosition + targerPos, new Vector3(0, 90f, 0));

        }

        FunctionTip();
    }
    /// <summary>
    /// Hides every tip right away and moves it back to StartY. It also clears the flag that
    /// suppresses the water drop.
    /// </summary>
    public void CloseOneBuildingTip()
    {
        for (int i = 0; i < building.Length; i++)
        {
            building[i].isOpen = false;

            building[i].BuildingTip.transform.GetComponent<MeshRenderer>().enabled = false;
            building[i].CurPos.y = building[i].StartY;
            building[i].BuildingTip.transform.localPosition = building[i].CurPos;
        }
        isHaveruyiguo = false;
    }

    /// <summary>
    /// Only clears isOpen for the first b.Length tips. Function hides their renderers on its next
    /// pass.
    /// </summary>
    public void CloseOneBuildingTip(bool[] b)
    {
        for (int i = 0; i < b.Length; i++)
        {
            building[i].isOpen = false;
        }
    }

    /// <summary>
    /// Guard that keeps FunctionTip from starting a second bob loop.
    /// </summary>
    private bool isFunctionRunning;

    void FunctionTip()
    {
        if (isFunctionRunning)
            return;
        isFunctionRunning = true;
        StartCoroutine(Function(DamageType.plus));
    }

    /// <summary>
    /// Coroutines end when the GameObject is deactivated, so the guard is cleared to let
    /// FunctionTip start the loop again afterwards.
    /// </summary>
    private void OnDisable()
    {
        isFunctionRunning = false;
    }


    /// <summary>
    /// Every 0.4 s, shows or hides each tip according to isOpen and moves the open ones 0.1 along y
    /// in the current direction, then flips the direction. When effects are off, it clears the
    /// guard before stopping.
    /// </summary>
    IEnumerator Function(DamageType type)
    {
        if (!isOpenEffect)
        {
            isFunctionRunning = false;
            yield break;
        }
        for (int i = 0; i < building.Length; i++)
        {
            building[i].BuildingTip.transform.GetComponent<MeshRenderer>().enabled = building[i].isOpen;

            if (building[i].isOpen)
            {
                switch (type)
                {
                    case DamageType.plus:
                        building[i].CurPos.y += 0.1f;
                        break;
                    case DamageType.minus:
                        building[i].CurPos.y -= 0.1f;
                        break;
                }
                building[i].BuildingTip.transform.localPosition = building[i].CurPos;
            }


        }
        yield return new WaitForSeconds(0.4f);

        switch (type)
        {

            case DamageType.plus:
                type = DamageType.minus;
                break;
            case DamageType.minus:
                type = DamageType.plus;
                break;
        }

        StartCoroutine(Function(type));
    }



    /// <summary>
    /// Turns every tip toward the target on each frame, so tips stay facing the target between the
    /// 0.4 s bob steps.
    /// </summary>
    void Update()
    {
        if (!isOpenEffect)
            return;
        for (int i = 0; i < building.Length; i++)
        {
            building[i].BuildingTip.transform.LookAt(targer.localPosition + targerPos, new Vector3(0, 90f, 0));
        }


    }
    #endregion
}
