/*
 * Plays a frame animation on an NGUI UISprite. SetPlayTexture takes the current sprite name up to
 * and including its first underscore, collects every atlas sprite whose name contains that prefix,
 * and restarts Play. Play shows one frame every _time seconds, with count as the frame index they
 * share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class textureAnimation : MonoBehaviour
{
    /// <summary>
    /// Index of the next frame to show; it wraps to 0 after the last entry.
    /// </summary>
    private int count;

    #region Private Method

    /// <summary>
    /// 控制所有统一开头的图片播放
    /// </summary>
    /// <param name="_PlayName">同一前缀的图片 名称集合</param>
    /// <param name="_time">每张图片播放的时间间隔</param>
    /// <returns></returns>
    private IEnumerator Play(ArrayList _PlayName, float _time)
    {
        yield return new WaitForSeconds(_time);
        // An empty list ends the loop after a single wait.
        if (_PlayName.Count > 0)
        {
            UISprite u = transform.GetComponent<UISprite>();
            if (u != null)
            {
                u.spriteName = _PlayName[count].ToString();
                if (count < _PlayName.Count - 1)
                    count++;
                else
                    count = 0;
                // Each step starts the next one, so a running loop only ends through the
                // StopAllCoroutines call in SetPlayTexture.
                StartCoroutine(Play(_PlayName, _time));
            }
        }
    }
    #endregion

    #region Public Method

    /// <summary>
    /// 设置贴图动画
    /// </summary>
    /// <param name="_time">每张图片播放的时间间隔</param>
    /// <returns></returns>
    public void SetPlayTexture(float _time)
    {
        UISprite u = transform.GetComponent<UISprite>();
        if (u == null)
        {
            Debug.LogError("textureAnimation /SetPlayTexture()/ UISprite is null");
            return;
        }

        string str = GetPlayName(u.spriteName);
        List<UIAtlas.Sprite> _tempList = u.atlas.spriteList;
        ArrayList _List = new ArrayList();

        //找出所有该名称的图片名称
        for (int i = 0; i < _tempList.Count; i++)
        {
            // Matches anywhere in the name, not only at the start. For example, "boxui_2" gives
            // the prefix "boxui_", which matches "boxui_1" and also "a_boxui_1"; frames follow
            // atlas order.
            if ((_tempList[i].name).Contains(str))
            {
                _List.Add(_tempList[i].name);
            }
        }

        //播放
        StopAllCoroutines();
        StartCoroutine(Play(_List , _time));
    }

    /// <summary>
    /// 获取或者自定义图片开头名称
    /// </summary>
    /// <param name="_name"></param>
    /// <returns>备注：如"boxui_2"(头像图片 边框) 则返回 boxui_</returns>
    private string GetPlayName(string _name)
    {
        int iRes = _name.IndexOf("_");
       
        // A name with no underscore gives an empty prefix, which Contains matches on every sprite,
        // so the whole atlas is cycled.
        if (iRes== -1)
            return string.Empty;

        return _name.Substring(0, iRes + 1);
    }

    #endregion
}
