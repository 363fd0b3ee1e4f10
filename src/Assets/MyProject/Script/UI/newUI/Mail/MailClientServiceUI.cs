/*
 * Empty MonoBehaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class MailClientServiceUI : MonoBehaviour
{
	void Start ()
    {
	    
	}
	
	void Update ()
    {
	
	}
}
