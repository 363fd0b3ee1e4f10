/*
 * Turns a battle reply into client state before the battle screen opens. SetBattleInfo reads the
 * attacker and the defender through the same GetBattlerRoleInfo, so both objects must carry type,
 * roleInfo and heros. It then keeps the optional effect tips and stores the settlement built by
 * GetBattleReward on _System.battle. Optional keys (effectTips, buffIds, goodsindex, specialDesc,
 * rewardTips) are checked with ContainsKey first, and every other key is read directly.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;

//战斗返回的解析：攻守双方（attacker / defender）、效果提示、结算（result / reward）
//键名和 MyActionInfo、BattleReward 的字段同名
public partial class NetWorld
{
    //战斗界面打开以前：记下双方和结算
    void SetBattleInfo(ISFSObject result)
    {
        attackInfo = GetBattlerRoleInfo(result.GetSFSObject("attacker"));
        defendInfo = GetBattlerRoleInfo(result.GetSFSObject("defender"));
        // The field is always assigned: a reply without effectTips stores an empty string instead
        // of keeping the previous battle's tips.
        effectTips = result.ContainsKey("effectTips") ? result.GetUtfString("effectTips") : string.Empty;
        _System.battle.battleReward = GetBattleReward(result);
    }

    MyActionInfo.CBattlerRoleInfo GetBattlerRoleInfo(ISFSObject obj)
    {
        MyActionInfo.CBattlerRoleInfo info = new MyActionInfo.CBattlerRoleInfo();
        info.type = obj.GetInt("type");
        ISFSObject role = obj.GetSFSObject("roleInfo");
        info.roleInfo.name = role.GetUtfString("name");
        info.roleInfo.sex = role.GetInt("sex");
        info.roleInfo.type = role.GetInt("type");
        info.roleInfo.hearder = role.GetUtfString("hearder");
        info.roleInfo.level = role.GetInt("level");
        info.roleInfo.skill = role.GetInt("skill");
        info.roleInfo.weaponIndex = role.GetUtfString("weaponIndex");
        info.roleInfo.armor = role.GetUtfString("armor");
        info.roleInfo.trinket1 = role.GetInt("trinket1");
        info.roleInfo.trinket2 = role.GetInt("trinket2");
        // buffIds and buffMsgs are read together whenever buffIds is present; if it is absent,
        // both keep whatever a new roleInfo starts with.
        if (role.ContainsKey("buffIds"))
        {
            info.roleInfo.buffIds = role.GetIntArray("buffIds");
            info.roleInfo.buffMsgs = role.GetUtfStringArray("buffMsgs");
        }
        info.roleInfo.speed = role.GetInt("speed");

        ISFSArray heros = obj.GetSFSArray("heros");
        // The array is sized from the heros list, so info.heros[i] matches the server's i-th hero;
        // an empty list gives a zero-length array.
        info.heros = new MyActionInfo.CAppearancesRoleInfo[heros.Size()];
        for (int i = 0; i < heros.Size(); i++)
        {
            ISFSObject h = heros.GetSFSObject(i);
            info.heros[i].id = h.GetInt("id");
            info.heros[i].htes = h.GetLong("htes");
            info.heros[i].maxhies = h.GetLong("maxhies");
            info.heros[i].fight = h.GetDouble("fight");
            info.heros[i].quality = h.GetInt("quality");
            info.heros[i].pos = h.GetInt("pos");
            info.heros[i].level = h.GetInt("level");
            info.heros[i].weaponIndex = h.GetUtfString("weaponIndex");
        }
        return info;
    }

    //结算：result 1 胜利；reward 里是星级、经验、货币和物品
    BattleReward GetBattleReward(ISFSObject result)
    {
        BattleReward.CReward reward = new BattleReward.CReward();
        // Without a reward object, the CReward keeps its defaults, but the top-level result is
        // still read, so every reply yields a BattleReward that carries the outcome.
        if (result.ContainsKey("reward"))
        {
            ISFSObject r = result.GetSFSObject("reward");
            if (r.ContainsKey("goodsindex"))
            {
                reward.goodsindex = r.GetUtfStringArray("goodsindex");
                reward.goodscount = r.GetIntArray("goodscount");
            }
            reward.score = r.GetInt("score");
            reward.exp = r.GetInt("exp");
            reward.asset = r.GetLong("asset");
            reward.reputation = r.GetInt("reputation");
            reward.jianghun = r.GetInt("jianghun");
            if (r.ContainsKey("specialDesc"))
            {
                reward.specialDesc = r.GetUtfString("specialDesc");
            }
            if (r.ContainsKey("rewardTips"))
            {
                reward.rewardTips = r.GetUtfString("rewardTips");
            }
        }
        // result comes from the top-level object, not from reward.
        return new BattleReward(reward, result.GetInt("result"));
    }
}
