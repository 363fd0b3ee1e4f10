/*
 * go_selsaren waits end_time minus 2.5 seconds and then loads the "Selsaren" scene; for example,
 * an end_time of 10 waits 7.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class movie_play : MonoBehaviour {
    [SerializeField]
    private float   end_time;
    
	IEnumerator go_selsaren () {
        yield return new WaitForSeconds(end_time-2.5f);
        Application.LoadLevel("Selsaren");
    }
	// Use this for initialization
	void Start () {
	
	}
	
}
