using UnityEngine;

public class Loading_Game : MonoBehaviour 
{
	void Awake()
	{
    }

    // Use this for initialization
    void Start()
    {
        // Loads the Selsaren scene as soon as this object starts.
        Application.LoadLevel("Selsaren");
    }

    // Update is called once per frame
    void Update()
    {
	
	}
}
