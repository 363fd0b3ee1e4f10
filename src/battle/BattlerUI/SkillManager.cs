/*
 * Holds one static Morale object that is shared across the game.
 */
using UnityEngine;

public class SkillManager : MonoBehaviour {
    public static GameObject Morale;
}
