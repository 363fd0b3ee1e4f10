/*
 * Runs the guide steps shown after the beginner story. Start sets the static isGuideDes flag and
 * shows the child group for step 0. Once the main info UI exists, it also places a padded collider
 * over that UI's activity list. Country choice goes through two handlers: ChooseCountry stores a
 * country id in a static field and opens a confirm prompt, and Choose sends that id to the server
 * on OK. goto_strong loads the strong guide, swaps the two guide flags and destroys this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class GuideDESManager : MonoBehaviour 
{
    public static bool isGuideDes = false;
    private int steps = 0;
    static int _country = 0;

	// Use this for initialization
	void Start () 
    {
        StartCoroutine(FindTransform(UISystemManager.uiManager.mainInfo, "mainInfo", "activity_List"));
        isGuideDes = true;
        NextSteps();
	}

    /// <summary>
    /// 切換步骤
    /// </summary>
    private void NextSteps()
    {
        Debug.Log(steps);
        SetActive();
        // The counter is incremented after showing, so it holds the index of the next group to
        // show.
        steps++;
    }

    /// <summary>
    /// 結束新手模式，開啟強化導覽
    /// </summary>
    public void goto_strong()
    {
        StartCoroutine(Steps());
    }

    IEnumerator Steps()
    {
        Debug.Log("in");
        yield return StartCoroutine(BeginnersguideManager.LoadGuide(UISystemManager.uiManager.gameObject, "StrongGuide"));
        StrongGuidanceManager.isStrongGuide = true;
        isGuideDes = false;
        // The flags change only after the strong guide is instantiated; then this object is
        // destroyed.
        Destroy(this.transform.gameObject);
    }

    /// <summary>
    /// 開啟步骤显示
    /// </summary>
    private void SetActive()
    {
        bool isActive = false;
        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            Transform child = transform.GetChild(i);

            // Children without Steps in their name are left as they are.
            if(!child.name.Contains("Steps"))continue;

                isActive = false;

                // Matching is by substring, so at step 1 a child named Steps12 is shown along with
                // Steps1.
                if (child.name.Contains("Steps"+steps.ToString()))
                {
                    isActive = true;
                }

            child.gameObject.SetActiveRecursively(isActive);

        }
    }

    //选择国家
    #region
    /// <summary>
    /// 选择国家
    /// </summary>
    /// <param name="_name"></param>
    private void ChooseCountry(string _name)
    {
        string coutryDes_ = string.Empty;
        switch (_name)
        {
            case "shu":
                {
                    coutryDes_ = "蜀国";
                    _country = 1;
                }
                break;
            case "wei":
                {
                    coutryDes_ = "魏国";
                    _country = 2;
                }
                break;
            case "wu":
                {
                    coutryDes_ = "吴国";
                    _country = 3;
                }
                break;
            // An unknown name keeps the previous country id and leaves the country text in the
            // prompt empty.
            default: break;
        }

        GameObject choose_ = Resources.Load("Guide/Choose") as GameObject;
        if (choose_ != null)
        {
            GameObject ins_ = Instantiate(choose_) as GameObject;
            ins_.transform.parent = this.transform;
            // Setting the parent keeps the world transform, so the prefab's local position and
            // scale are copied back afterwards.
            ins_.transform.localPosition = choose_.transform.localPosition;
            ins_.transform.localScale = choose_.transform.localScale;
            ins_.name = choose_.name;

            ins_.transform.FindChild("Label").GetComponent<UILabel>().text = "主公要与" + coutryDes_ + "的武将并肩征战吗？";
        }
    }

    private void Choose(string _name)
    {
        switch (_name)
        {
            case "OK":
                {
                   // Shows the loading indicator and sends the id stored by ChooseCountry under
                   // the key contryId.
                   _System.netWorld.SetLoading(true);
                   SFSObject obj = new SFSObject();
                   obj.PutInt("contryId", _country);
                   _System.netWorld.Sendqestion("User.setUserRoleContry", obj, false);
                    Debug.Log("chooseCountry" + _country);
                    steps++;
                } break;
            case "Cancel":
                { 
                
                } break;
            default: break;
        }
        // OK and Cancel both end by destroying this object.
        Destroy(transform.gameObject);
    }
    #endregion

    //查询所有坐标，已到指定坐标作为导引初始坐标
    #region
    private IEnumerator FindTransform(Object _transfrom, string _transformName, string _path )
    {
    Transform t_ = null;
    bool isNull = true;
    
        switch(_transformName)
        {
                case "mainInfo":
                {
                    // The passed object is ignored and read again on each try.
                    _transfrom = UISystemManager.uiManager.mainInfo;
                    if (_transfrom != null)
                    {
                        isNull = false;
                        t_ = UISystemManager.uiManager.mainInfo.transform.FindChild(_path);
                        FindMainUIActivi(t_.localPosition,new Vector3(160,600,1));   
                    }

                } break;

            default :break;
        }

        // Only a missing main info UI causes a retry, repeated every 0.5 seconds until it appears.
        if (t_ == null)
        {
        yield return new WaitForSeconds(0.5f);
        if(isNull)StartCoroutine(FindTransform(_transfrom, _transformName, _path));
        }
    }


    private void FindMainUIActivi(Vector3 _pos,Vector3 _collScal)
    {
        
        GameObject go_ = new GameObject();
        go_.name = "addColl";
        go_.layer = 11;
        go_.transform.parent = this.transform;
        go_.transform.localPosition = _pos;
        go_.transform.localScale = Vector3.one;
        BoxCollider bc_ = go_.AddComponent<BoxCollider>();
        bc_.center = new Vector3(0, 0, -5);
        Vector3 _scal = _collScal;
        // Pads the width and height by 10 each, e.g. (160, 600, 1) becomes (170, 610, 1); the
        // depth is kept.
        _scal.x += 10;
        _scal.y += 10;
        bc_.size = _scal;

        

        
    }
    #endregion
}
