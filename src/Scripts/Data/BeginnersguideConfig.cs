/*
 * Loads guide prefabs from resources. LoadGuide instantiates a Guide prefab under a receiver and
 * removes the BigLoading UI, while Load caches prefabs by name in the static loadList.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


/// <summary>
/// 新手引导配置
/// </summary>
public class BeginnersguideManager : MonoBehaviour
{
   /// <summary>
   /// 加载model列表
   /// </summary>
   public static Dictionary<string, GameObject> loadList = new Dictionary<string, GameObject>();


   /// <summary>
   /// 教学设置
   /// </summary>
   /// <param name="_type"></param>
   /// <param name="_count"></param>
   public  void SetBeginnersGuide( eBeginnerType _type,int _count )
   {
       switch (_type)
       {
           case eBeginnerType._none:
               break;
       }
   }

   /// <summary>
   /// 加载導覽指引
   /// </summary>
   /// <param name="_receive"></param>
   /// <param name="_name"></param>
   public static IEnumerator LoadGuide(GameObject _receive,string _name)
   {
       string url = "Guide/" + _name;
       // Defers the load by at least one frame before instantiating.
       yield return new WaitForSeconds(0);
       Instation(_receive, Resources.Load(url) as GameObject);
   }

   private static void Instation(GameObject _receice, GameObject _init)
   {
       GameObject g_ = Instantiate(_init) as GameObject;
       g_.transform.parent = _receice.transform;
       // Copies the prefab's local layout and name, so the clone lands where the prefab was placed
       // and carries no (Clone) suffix.
       g_.transform.localPosition = _init.transform.localPosition;
       g_.transform.localScale = _init.transform.localScale;
       g_.name = _init.name;

       //将接收导清指引，destory 引导加载时出生的ui 加载动画
       Transform bigLoading_ = UISystemManager.uiManager.transform.FindChild("BigLoading");
       if (bigLoading_ != null) Destroy(bigLoading_.gameObject);
   }

   public static IEnumerator Load(string _path,string _name)
   {
       yield return new WaitForFixedUpdate();
       // Entries are keyed by name alone, so Load("A/", "x") after Load("B/", "x") keeps B/x.
       // Missing resources are not cached.
       if (loadList.ContainsKey(_name)) yield break;
       GameObject o_ = Resources.Load(_path + _name) as GameObject;
       if (o_ == null) yield break;
       loadList.Add(_name, o_);
   }
}
