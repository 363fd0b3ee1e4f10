/*
 * Effect calls each implementer applies to a passed GameObject.
 */
using UnityEngine;
//引导里对象的出现效果：3d 对象（CShowBuilding）和 UI 对象（CShowUI）各自实现
interface CShowBase
{
    void show(GameObject o);
    void showEffectScale(GameObject o);
    /// <summary>
    /// Takes a duration and from and to vectors.
    /// </summary>
    void showEffectPositionX(GameObject o, float _duration, Vector3 _from, Vector3 _to);
    void showEffectPositionY(GameObject o, float _duration, Vector3 _from, Vector3 _to);
}
