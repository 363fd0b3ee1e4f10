using UnityEngine;
//角色阴影
public class RoleShadow : MonoBehaviour {
    Transform onself;
	// Use this for initialization
	void Start () 
    {
        // Caches the transform once on Start.
        onself = transform;
	}
	
    public void CreateTran()
    {
    }
}
