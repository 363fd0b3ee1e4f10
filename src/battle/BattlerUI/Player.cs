/*
 * On Awake, places four copies of the player prefab at pos[0..3], parented here and named "0" to
 * "3".
 */
using UnityEngine;
public class Player : MonoBehaviour
{
    public GameObject player;
    public Vector3[] pos = new Vector3[4];
    // Use this for initialization
    void Awake()
    {
        // pos needs at least four entries.
        for (int i = 0; i < 4; i++)
        {
            GameObject playe = Instantiate(player,pos[i], Quaternion.identity)as GameObject;
            playe.transform.parent = transform;
            playe.name = i.ToString();
        }   
    }
}
