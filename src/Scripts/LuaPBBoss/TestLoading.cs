/*
 * Shows LoadRes.isLoadingComplete as an IMGUI label on every GUI pass.
 */
using UnityEngine;

public class TestLoading : MonoBehaviour {

	void Start()
	{
	}


	void OnGUI()
	{
        GUILayout.Label("iscomplete: " + LoadRes.isLoadingComplete);
    }
}
