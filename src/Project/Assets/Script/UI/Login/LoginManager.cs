/*
 * Loads the prefab at Resources path "UI/Login/" plus the given name and instantiates it under the
 * parent, reset to local origin and unit scale and named after it. If the prefab is missing, it
 * only logs the path.
 */
using UnityEngine;

public class LoginManager  {
    string path = "UI/Login/";
    public LoginManager()
    {
       
    }

    public void LoadUI(string _name, Transform _parent)
    {
        GameObject obj = Resources.Load(path + _name) as GameObject;

        if (obj == null)
        {
            Debug.Log(path + _name);
            return;
        }

        GameObject cloneObj = GameObject.Instantiate(obj.gameObject) as GameObject; 
        cloneObj.transform.parent = _parent;
        cloneObj.transform.localPosition = Vector3.zero;
        cloneObj.transform.localScale = Vector3.one;
        cloneObj.transform.name = _name;
    }
}
