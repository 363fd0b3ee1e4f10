using UnityEngine;

/// <summary>
/// Component with no per-frame logic; only the static field is used.
/// </summary>
public class IosSdkReceiver : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every instance and is not tied to any scene object.
	/// </summary>
	public static int state = 0;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
