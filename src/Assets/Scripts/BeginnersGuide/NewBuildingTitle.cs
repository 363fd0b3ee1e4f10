/*
 * Shows the description text and picture for a newly opened building. SetInform picks the picture
 * file through a fixed building-to-name map, while SetInfo takes the file name directly; both load
 * it from the buildingTexture resources folder onto the texture's material. On confirm, it may
 * notify the parent using the message name set through SetRecvHandler, then destroys this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//新开启建筑叙述title

public class NewBuildingTitle : MonoBehaviour 
{
    [SerializeField]
    private UILabel buildDes;
    [SerializeField]
    private UITexture tex;

    Dictionary<eBuildingName, string> list = new Dictionary<eBuildingName, string>();

    private bool SetList()
    {
        // Fills the map only once. A second call finds entries and returns false, so Add never
        // sees a duplicate key.
        if (list.Count > 0) return false;

        list.Add(eBuildingName.eChengMeng, "chengmeng");
        list.Add(eBuildingName.eSBF_FM,"SBF_FM");
        list.Add(eBuildingName.eDJT_ZW,"DJT_ZW");
        list.Add(eBuildingName.eGD_BZ,"GD_BZ");
        list.Add(eBuildingName.eSBF_QH,"SBF_QH");
        list.Add(eBuildingName.eDTJ_LH,"DJT_LH");
        list.Add(eBuildingName.eLT,"LT");
        list.Add(eBuildingName.eDJT_PY,"DJT_PY");
        list.Add(eBuildingName.eYZ, "YZ");
        list.Add(eBuildingName.eYST_HC, "YST_HC");
        list.Add(eBuildingName.eSBF_ZC,"SBF_ZC");
        list.Add(eBuildingName.eZCS,"ZCS");
        list.Add(eBuildingName.eDJT_CC,"DJT_CC");

        return true;
    }

    public IEnumerator SetInform(string _text,eBuildingName _type)
    {
        // Yielding the bool makes the coroutine resume on the next frame with the map already
        // filled.
        yield return SetList();
        buildDes.text = _text;
        // A building type that is not in the map throws KeyNotFoundException here.
        Debug.Log(list[_type]);
        Texture tex_ = Resources.Load("buildingTexture/" + list[_type]) as Texture;
        tex.material.mainTexture = tex_;
    }

    /// <summary>
    /// 设置叙述文字，和设置图片
    /// </summary>
    /// <param name="text">文字路径</param>
    /// <param name="texture">图片路径</param>
    public void SetInfo(string text, string texture)
    {
        buildDes.text = text;
        Texture tex_ = Resources.Load("buildingTexture/" + texture) as Texture;
        tex.material.mainTexture = tex_;
    }

    /// <summary>
    /// 设置接收函数
    /// </summary>
    /// <param name="handler"></param>
    public void SetRecvHandler(string handler)
    {
        m_handler = handler;
    }

    string m_handler = string.Empty;
    private void OnClickConfirm(string param)
    {
        // An empty name skips the message, but the object is still destroyed.
        if ( m_handler != null && m_handler.Length > 0 )
        {
            transform.parent.SendMessage(m_handler, null, SendMessageOptions.DontRequireReceiver);
        }
        GameObject.Destroy(transform.gameObject);
    }
}
