/*
 * Swaps weapon sprites into a character's sprite animation clips. SetRoleWeapons finds the child
 * Role, turns the given path into a Resources folder and loads copies of its clips into list. It
 * then puts those copies into the character's state animations by matching clip names. Next it
 * looks up the weapon row in _System.dateBase.weaponinfo and writes the matching sprite from Group
 * into the weapon sub-component of each state clip. The methods pass data through the fields list,
 * mBeHaviour, type and weap, so the loader must fill list before RemoveSpriteClip reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D;

public class WeaponsList : MonoBehaviour
{

    private const string Tweapon0 = "WUQI1";
    private const string Tweapon1 = "WUQI2";
    private const string Tweapon2 = "WUQI3";
    [SerializeField]
    private SpriteGroup Group;
    [SerializeField]
    private string weapons;
    private int type;
    private MyBattlerCharantBeHaviour mBeHaviour;
    private string[] weap = new string[2];
    private Dictionary<string, string> weaponAm = new Dictionary<string, string>();
    private List<SpriteAnimationClip> list = new List<SpriteAnimationClip>();
    /// <summary>
    /// Replaces everything before the first slash with HERO MOT and appends /MOTION. For "abc/def",
    /// the slash sits at index 3, giving "/def", then "HERO MOT/def", then "HERO MOT/def/MOTION". A
    /// path without a slash yields an empty string.
    /// </summary>
    private string SetPath(string _path)
    {
        if (_path.IndexOf("/") == -1)
        {
            return string.Empty;
        }

        _path = _path.Remove(0, _path.IndexOf("/"));
        _path = _path.Insert(0, "HERO MOT");
        _path = _path.Insert(_path.Length, "/MOTION");

        return _path;
    }
    /// <summary>
    /// Returns the first frame in Group whose name contains _name as a substring, or null if none
    /// does. Because it matches substrings, an earlier frame wins whenever several names contain
    /// the text.
    /// </summary>
    private Sprite GetWeaponsSprite(string _name)
    {
        for (int i = 0; i < Group.frames.Length; i++)
        {
            if (Group.frames[i].name.Contains(_name))
            {
                return Group.frames[i];
            }
        }
        return null;
    }

    private void GetSpriteAnimationClipGroup(string _path)
    {
        list.Clear();
        Object[] clip = Resources.LoadAll(_path, typeof(SpriteAnimationClip));
        for (int i = 0, count = clip.Length; i < count; i++)
        {
            // The clip is copied so that later keyframe edits change the copy, not the loaded
            // asset. The name is reset because Instantiate adds a (Clone) suffix, and
            // RemoveSpriteClip matches clips by name.
            SpriteAnimationClip clone = Instantiate(clip[i]) as SpriteAnimationClip;
            clone.name = clip[i].name;
            list.Add(clone);
        }
    }

    private void RemoveSpriteClip(Transform _role)
    {

        _role.GetComponent<SpriteAnimation>().Clear();
        int count = mBeHaviour.charactDate.appearance.stateAnimtions.Length;
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < count; j++)
            {
                // Only the first state whose clip name matches receives the copy. States with no
                // match keep their current clip.
                if (mBeHaviour.charactDate.appearance.stateAnimtions[j].clip.name == list[i].name)
                {
                    mBeHaviour.charactDate.appearance.stateAnimtions[j].clip = list[i];
                    break;
                }
            }

        }

    }
    public IEnumerator SetRoleWeapons(Transform _role, string _weaponIndex, string _path)
    {

        Transform tran = _role.FindChild("Role");
        if (tran == null)
        {
            Debug.LogError("find role is null");
            yield break;
        }


        mBeHaviour = tran.GetComponent<MyBattlerCharantBeHaviour>();

        _path = SetPath(_path);
        GetSpriteAnimationClipGroup(_path);
        RemoveSpriteClip(tran);
        int count = mBeHaviour.charactDate.appearance.stateAnimtions.Length;

        // Clips have already been swapped for fresh copies at this point, so an empty or null
        // index still resets the character's clips, just without weapon sprites.
        if (_weaponIndex == string.Empty || _weaponIndex == null)
        {
            yield break;
        }
        if (!_System.dateBase.weaponinfo.ContainsKey(_weaponIndex))
        {
            Debug.LogError("武器出错，检查配置表" + _weaponIndex);
            yield break;
        }
        WeaponsInfo weapon = _System.dateBase.weaponinfo[_weaponIndex];
        type = weapon.type;
        weap[0] = weapon.ModA;
        for (int i = 0; i < count; i++)
        {
            SpriteAnimationClip _clip = mBeHaviour.charactDate.appearance.stateAnimtions[i].clip;
            for (int t = 0; t < _clip.subComponents.Length; t++)
            {
                if (_clip.subComponents[t].name == weapons)
                {
                    for (int j = 0; j < _clip.subComponents[t].keyFrames.Length; j++)
                    {
                        // Keyframes with no sprite stay empty, so frames where the weapon is
                        // hidden remain hidden. A null result from GetWeaponsSprite clears the
                        // sprite on the other keyframes.
                        if (_clip.subComponents[t].keyFrames[j].sprite != null)
                        {
                            _clip.subComponents[t].keyFrames[j].sprite = GetWeaponsSprite(weap[0]);
                        }
                    }
                }
            }
        }
        mBeHaviour = null;
        yield break;
    }

    /// <summary>
    /// Loads a single clip from a Resources path into list as a renamed copy. On a missing asset it
    /// logs and returns with list left empty.
    /// </summary>
    private void GetSpriteAnimationClipIdle(string _path)
    {
        list.Clear();
        Object _tar = Resources.Load(_path);
        if (_tar == null)
        {
            Debug.LogError("Role Idle is null====path" + _path);
            return;
        }
        SpriteAnimationClip clone = Instantiate(_tar) as SpriteAnimationClip;
        clone.name = _tar.name;
        list.Add(clone);
    }
    /// <summary>
    /// Clears the SpriteAnimation, then adds each clip in list, sets it to loop and plays it by
    /// name.
    /// </summary>
    private void ReMoveRoleShowClip(Transform _role)
    {
        SpriteAnimation an = _role.GetComponent<SpriteAnimation>();
        an.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            an.AddClip(list[i]);
            an[list[i].name].wrapMode = WrapMode.Loop;
            an.Play(list[i].name);
        }
    }
    public void SetRoleShowWeapons(Transform _role, string _weaponIndex, string _path)
    {

    }

}
