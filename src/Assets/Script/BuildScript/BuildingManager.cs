/*
 * Builds the town scene under this object from prefabs that BeginnersguideManager.Load fetches
 * into BeginnersguideManager.loadList by name. Start creates the fixed starting set. SetOpenBuild
 * then takes one of two paths: it records the server's unlocked keys and creates only those, or it
 * creates every building and unlocks every UI tool. Each prefab load is awaited with yield before
 * its loadList entry is read. Cloning skips any name already present as a child, so repeated
 * requests never produce a second copy of a building.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

/*
 * 场景中的建筑类 
 *  功能 
 *      加载 卸载 建筑
 *      
 */
public class BuildingManager : MonoBehaviour {

    string[] startBuilding = { "ground", "tree", "palace" };
    /// <summary>
    /// Server keys mapped to their string lists. The first list received for a key is kept, and
    /// Create reads only the keys.
    /// </summary>
    Dictionary<string, ArrayList> BuildList = new Dictionary<string, ArrayList>();
    ArrayList buildName = new ArrayList() { "palace","blacksmith", "challenge", "dungeons", "hero", "jade", "relay", "luckyTree" }; 
    ArrayList uiName = new ArrayList() { "bag", "chat", "friend", "legion", "mail", "treasure"};
    ArrayList obgjName = new ArrayList() { "heroQuest" };

    /// <summary>
    /// Every load finishes, one after another, before the second loop clones anything from
    /// loadList.
    /// </summary>
    IEnumerator Start()
    {
        for (int i = 0; i < startBuilding.Length; ++i)
        {
                      yield return StartCoroutine(BeginnersguideManager.Load("Building/", startBuilding[i]));
        }

        for (int i = 0; i < startBuilding.Length; ++i)
        {
            string _name = startBuilding[i];
            InitationObject(BeginnersguideManager.loadList[_name]);

        }
    }

    /// <summary>
    /// Clones the prefab under this transform and copies its local position and scale. It renames
    /// the clone to the prefab name because Unity appends "(Clone)" on Instantiate. Without the
    /// rename, the FindChild duplicate check on later calls and set_meshcol's lookup would miss it.
    /// </summary>
    void InitationObject(GameObject _object)
    {
        if (_object == null)
        {
            return;
        }
        if (transform.FindChild(_object.name))
        {
            return;
        }
        GameObject Building = Instantiate(_object) as GameObject;
        Building.transform.parent = this.transform;
        Building.transform.localPosition = _object.transform.localPosition;
        Building.transform.localScale = _object.transform.localScale;
        Building.name = _object.name;
    }
    /// <summary>
    /// Same steps as InitationObject, then passes the new clone to CShowBuilding.showEffectScale.
    /// </summary>
    void InitationObjectEffect(GameObject _object)
    {
        if (_object == null)
        {
            return;
        }
        if (transform.FindChild(_object.name))
        {
            return;
        }
        GameObject Building = Instantiate(_object) as GameObject;
        Building.transform.parent = this.transform;
        Building.transform.localPosition = _object.transform.localPosition;
        Debug.Log (_object.transform.localScale);
        Building.transform.localScale = _object.transform.localScale;
        Building.name = _object.name;
        CShowBuilding show = new CShowBuilding ();
        show.showEffectScale (Building);
    }

	/// <summary>
	/// Public entry for unlocking a single building: load it, enable its scene effect, clone it
	/// with the effect, then reset its collider. set_meshcol looks up the clone by name, so the
	/// clone must be created first.
	/// </summary>
	public IEnumerator LoadBuilding(string _name)
	{
		yield return StartCoroutine(BeginnersguideManager.Load("Building/", _name));
        Debug.Log(_name);
        ScenceManager.Instation.scenceEffect.set_scence_eff(_name, true);
        InitationObjectEffect(BeginnersguideManager.loadList[_name]);
        set_meshcol(_name);
	}
	public void set_meshcol(string name)
	{
		// Switches the collider off and on again within one call, so it ends up enabled. A child
		// without a MeshCollider is left unchanged.
		MeshCollider col=transform.FindChild(name).GetComponent<MeshCollider>();
		if(col!=null)
		{
			col.enabled=false;
			col.enabled=true;
		}
	}


    IEnumerator LoadBuildingName(string _name)
    {
        yield return StartCoroutine(BeginnersguideManager.Load("Building/", _name));
        // 建立物体
        InitationObject(BeginnersguideManager.loadList[_name]);
    }

    public void SetOpenBuild(ISFSObject _o, bool _isNewBird)
    {
        // Only the new-player path reads _o. The other path ignores it and opens everything.
        if (_isNewBird)
        {
            foreach (string key in _o.GetKeys())
            {
                ArrayList _AL = new ArrayList();
                ISFSArray value = _o.GetSFSArray(key);

                for (int i = 0; i < value.Count; i++)
                {
                    _AL.Add(value.GetUtfString(i));
                }
                // The list is still built for a key that is already present, then dropped.
                if (BuildList.ContainsKey(key))
                {
                    continue;
                }
                BuildList.Add(key, _AL);
            }

            StartCoroutine(Create());
        } else
        {
            StartCoroutine(CreateALL());
        }
       
    }

    IEnumerator Create()
    {
        // Iterates a copy of the keys because SetOpenBuild can add entries to BuildList while this
        // coroutine waits at a yield, and changing a dictionary while enumerating its keys throws.
        // Keys found in none of the three lists are skipped.
        foreach (string key_ in new List<string>(BuildList.Keys))
        {
			if (buildName.Contains(key_))
			{
                yield return StartCoroutine(BeginnersguideManager.Load("Building/", key_));
                ScenceManager.Instation.scenceEffect.set_scence_eff(key_, true);
                InitationObject(BeginnersguideManager.loadList[key_]);
			}
			else if (uiName.Contains(key_))
			{
				if(!Main_Info.strTool.Contains(key_))
				{
                    Main_Info.strTool.Add(key_);
				}
			}
			else if (obgjName.Contains (key_))
			{
				if(key_ == "heroQuest")
				{
					Duplicate.hero_challenge_state = true;
				}
			}
        }
    }
    IEnumerator CreateALL()
    {
        for (int i = 0; i < buildName.Count; ++i )
        {
            string _name = buildName[i].ToString();
            yield return StartCoroutine(BeginnersguideManager.Load("Building/", _name));
            ScenceManager.Instation.scenceEffect.set_scence_eff(_name, true);
            InitationObject(BeginnersguideManager.loadList[_name]);
        }
        // Only the UI tools are unlocked here. obgjName entries such as heroQuest are not handled
        // on this path.
        for (int i = 0; i < uiName.Count; ++i)
        {
            if (!Main_Info.strTool.Contains(uiName[i]))
            {
                Main_Info.strTool.Add(uiName[i]);
            }
        }
        
    }
}
