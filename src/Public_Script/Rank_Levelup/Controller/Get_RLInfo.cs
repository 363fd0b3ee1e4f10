/*
 * SGMannager only contains SGDate, the current and next rank data that Shengguan_UI.SetUI
 * displays. A null NextPostion means there is no further rank, and Upgrade switches the warning
 * texture on.
 */
using UnityEngine;
using LitJson;

public class SGMannager : MonoBehaviour {

    public class SGDate
    {
        //当前官职
        public string CurPostion;
        //当前官职功勋
        public int CurReputation;
        //当前奖励金币
        public int CurCoin;
        //当前奖励江魂
        public int CurJianghun;
        //当前官职附加属性
        public string CurMsg;
        
        // 下一官职信息
        public string NextPostion;
        public int NextReputation;
        public int NextCoin;
        public int NextJianghun;
        public string NextMsg;

        // 升官按钮敲可否点击   true   false
        public bool Upgrade;

    }
}
