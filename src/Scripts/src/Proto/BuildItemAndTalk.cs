/*
 * Defines itemInfo, a value-type item record copied on assignment, and itemType, whose categories
 * number from zero.
 */
using UnityEngine;

public struct itemInfo
{
    public bool isNew;
    public int id;
    public int Count;
    public itemType type;
    public string Name;
    public string des;
}

public enum itemType
{
    weapon = 0,
    props,
    material,
    jade,
}
