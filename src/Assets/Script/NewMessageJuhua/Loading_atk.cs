/*
 * Shows a random loading tip on the tip layer: Start picks one entry from the warming table, and
 * DeleteItself destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Loading_atk : MonoBehaviour {
    bool find_battle = false;
    public UILabel label;
    string mes;
    void Awake()
    {
        UISystemManager.uiManager.setlayer(transform, GameLayer.Tip);
    }
    void Start()
    {
        set_mes();
    }
    void set_mes()
    {
        WarmmingInfo[] warmmings = _System.dateBase._warmming;
        int size = warmmings.Length;
        // The integer Random.Range excludes its upper bound, so r runs from 0 to size − 1 when the
        // table is not empty.
        int r = Random.Range(0, size);
        mes = warmmings[r].tex;
        label.text = mes;
    }

    public IEnumerator DeleteItself()
    {
        if (transform != null)
        {
            Destroy(transform.gameObject);            
        }
        yield break;
    }
}
