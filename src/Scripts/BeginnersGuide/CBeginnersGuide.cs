/*
 * On start, types this object's text out at ten characters per second.
 */
using UnityEngine;

public class CBeginnersGuide : MonoBehaviour
{
    void Start()
    {
        CShowUI cu = new CShowUI();
        cu.showTypeWriteEffect(this.transform.gameObject, 10);
    }
}
