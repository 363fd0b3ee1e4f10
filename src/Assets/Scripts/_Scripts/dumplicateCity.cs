/*
 * Sets up a background panel. SetInfoComIn starts a texture animation on the child named by atk
 * and passes the status array, _dungenons array, current index and map to the DuplicateChengList
 * on the child named by list. SetAtkTexturePos shows and moves the atk sprite. Children are looked
 * up under a "Panel" child of this transform.
 */
using UnityEngine;
using System.Collections.Generic;


public class duplicateBGInfo : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so GetChild must not run before Awake.
    /// </summary>
    private Transform onself;

    [SerializeField]
    private string atk;
    [SerializeField]
    private string list;

    private Transform GetChild(string _childName) {
        return onself.FindChild("Panel").FindChild(_childName);
    }
    //贴图动画
    private void SetTextureAnimation(float _time) {
        Transform tf = GetChild(atk);
        if (tf == null) {
            Debug.LogError("duplicateBGInfo/SetTextureAnimation()/_atk is null");
            return;
        }
        textureAnimation ta;
        // Reuses an existing textureAnimation or adds one, so repeated calls do not stack
        // components.
        if (tf.GetComponent<textureAnimation>() == null) {
            ta = tf.gameObject.AddComponent<textureAnimation>();
        }
        else {
            ta = tf.gameObject.GetComponent<textureAnimation>();
        }
        ta.SetPlayTexture(_time);
    }
    //设置攻击UI贴图
    public void SetAtkTexturePos(Vector3 _pos) {
        Transform tf = GetChild(atk);
        if (tf == null) {
            Debug.LogError("duplicateBGInfo/SetAtkTexturePos()/_atk is null");
            return;
        }
        tf.GetComponent<UISprite>().enabled = true;
        Vector3 wf = _pos;
        // Places the sprite 32 units above the given position at z -1; for example, (100, 50, 0)
        // becomes (100, 82, -1).
        wf.y += 32;
        wf.z = -1;
        tf.localPosition = wf;
    }
    //设置城池列表
    private void SetListChengChi(int[] _status, int[] _dungenons, int _curfight, Dictionary<int, string> masterMap) {
        Transform tf = GetChild(list);
        if (tf == null) {
            Debug.LogError("duplicateBGInfo/SetListChengChi()/_atk is null");
            return;
        }
        DuplicateChengList dcl = tf.GetComponent<DuplicateChengList>();
        dcl.InitChengList(_status, _dungenons, _curfight, masterMap);
    }
    //设置初始化信息
    public void SetInfoComIn(float _time, int[] _status, int[] _dungenons, int _curfight,Dictionary<int, string> masterMap) {
        SetTextureAnimation(_time);
        SetListChengChi(_status, _dungenons, _curfight, masterMap);
    }
    void Awake() {
        onself = this.transform;
    }
}
