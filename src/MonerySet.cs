/*
 * Holds two private currency name strings; nothing in the class reads them.
 */
using UnityEngine;

public class MonerySet : MonoBehaviour {

    private string JinBi = "JinBi";
    private string YinBi = "YinBi";
}
