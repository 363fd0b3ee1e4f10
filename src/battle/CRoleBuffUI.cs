using UnityEngine;

/// <summary>
/// Empty Unity callbacks; the component holds no state or behaviour.
/// </summary>
public class CRoleInfo : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
