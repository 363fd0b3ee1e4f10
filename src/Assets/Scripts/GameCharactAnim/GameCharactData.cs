/*
 * Holds serializable character setup data. Each appearance lists pairs of a state name and an
 * animation clip. ApplyCharacterData adds every clip to a SpriteAnimation under its state name.
 * The data also carries default values for move speed and attack range.
 */
using UnityEngine;
using EasyMotion2D;

[System.Serializable]
public class GameCharactAminPart
{
    public string partName;
    public string componentFullPath;
    public EasyMotion2D.Sprite sprite;
}

[System.Serializable]
public class GameCharactAminInfo
{
    public string stateName;
    public SpriteAnimationClip clip;
}

[System.Serializable]
public class GameCharactAppear
{
    public GameCharactAminInfo[] stateAnimtions;
}

[System.Serializable]
public class GameCharactData
{
    public GameCharactAppear appearance;

    public float moveSpeed = 150;
    public float attackRange = 150;

    public void ApplyCharacterData(EasyMotion2D.SpriteAnimation animation)
    {
        foreach (GameCharactAminInfo info in appearance.stateAnimtions)
        {

            animation.AddClip(info.clip, info.stateName);
        }

    }
}
