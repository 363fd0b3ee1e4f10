/*
 * Declares ArmyClass as a plain class with no members.
 */
using UnityEngine;

public class ArmyClass {

}
