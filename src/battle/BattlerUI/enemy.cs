/*
 * On Awake, places four copies of the enemy prefab at pos[0..3], parented here and named "0" to
 * "3".
 */
using UnityEngine;
public class enemy : MonoBehaviour
{
    public GameObject enmey;
    public Vector3[] pos = new Vector3[4];
    // Use this for initialization
    void Awake()
    {
        for (int i = 0; i < 4; i++)
        {
            GameObject eny = Instantiate(enmey, pos[i], Quaternion.identity) as GameObject;
            eny.transform.parent = transform;
            eny.name = i.ToString();
        }
    }
}
