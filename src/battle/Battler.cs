using UnityEngine;

//战斗播放状态（BattlerManager.battle），和 WeaponsList 挂在同一物体上
public class Battler : MonoBehaviour
{
    public bool isPlayBattle = false;//正在播放战斗
}
