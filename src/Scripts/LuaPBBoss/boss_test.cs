/*
 * Loops animations with a coroutine that restarts itself by name. Four times it waits 1.5 seconds
 * and plays "idle"; on the fifth pass it waits 2 seconds, plays "idle0" and resets type to 1.
 */
using UnityEngine;
using System.Collections;

public class boss_test : MonoBehaviour {
	private int type = 1;
	// Use this for initialization
	void Start () {
		// Stopping by string only affects coroutines started by string, which is why both calls
		// use the name.
		StopCoroutine ("play_an");
		StartCoroutine ("play_an");
	}
	IEnumerator play_an () {
		if (type < 5) {
			yield return new WaitForSeconds (1.5f);
			transform.GetComponent<Animation>().Play("idle",AnimationPlayMode.Mix);
			type = type + 1;
		} else {
			yield return new WaitForSeconds (2f);
			transform.GetComponent<Animation>().Play("idle0",AnimationPlayMode.Mix);
			type = 1;
		}
		StartCoroutine ("play_an");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
