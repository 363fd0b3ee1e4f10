/*
 * Two CShowBase implementations start NGUI effects on a given object: the 3D variant can pop an
 * object's scale up, and the UI variant can slide it or type its text out. Each implemented effect
 * reuses the tween or typewriter component already on the object, adds one only if it is missing,
 * and overwrites its settings.
 */
using UnityEngine;
//3d对象
class CShowBuilding : CShowBase
{
    public void show(GameObject o)
    {

    }

    public void showEffectScale(GameObject o)
    {
        TweenScale tw = o.GetComponent<TweenScale>();
        if (tw == null) tw = o.AddComponent<TweenScale>();

        tw.method = UITweener.Method.BounceIn;
        tw.style = UITweener.Style.Once;
        tw.duration = 1.5f;
        tw.from = Vector3.zero;
        // The target is the scale at call time, so an object at (2, 2, 2) bounces from zero up to
        // (2, 2, 2).
        tw.to = o.transform.localScale;
    }

    public void showEffectPositionX(GameObject o, float _duration, Vector3 _from, Vector3 _to)
    {

    }

    public void showEffectPositionY(GameObject o, float _duration, Vector3 _from, Vector3 _to)
    {

    }
}

//UI对象
class CShowUI : CShowBase
{
    public void show(GameObject o)
    {

    }


    public void showEffectScale(GameObject o)
    {

    }

    public void showEffectPositionX(GameObject o, float _duration, Vector3 _from, Vector3 _to)
    {
        TweenPosition tw = o.GetComponent<TweenPosition>();
        if (tw == null) tw = o.AddComponent<TweenPosition>();
        tw.duration = _duration;
        tw.from = _from;
        tw.to = _to;

        // Enabling makes the tween run even if the reused component had been disabled.
        tw.enabled = true;
    }

    public void showEffectPositionY(GameObject o, float _duration, Vector3 _from, Vector3 _to)
    {
        TweenPosition tw = o.GetComponent<TweenPosition>();
        if (tw == null) tw = o.AddComponent<TweenPosition>();
        tw.duration = _duration;
        tw.from = _from;
        tw.to = _to;

        tw.enabled = true;
    }

    public void showTypeWriteEffect(GameObject o,int _charsPerSecond)
    {
        TypewriterEffect te = o.GetComponent<TypewriterEffect>();
        if (te == null) te = o.AddComponent<TypewriterEffect>();
        te.charsPerSecond = _charsPerSecond;
        te.enabled = true;
    }
}
