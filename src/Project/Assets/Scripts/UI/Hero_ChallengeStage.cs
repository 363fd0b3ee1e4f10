/*
 * Fills the stage panel from a result object: star totals, the three-digit stage number, reward
 * and buff countdown text, per-hero cards and positive buffs. Set_choose highlights one of three
 * heroes with a scale tween and shows its description. It stores the choice 1-based in
 * choose_type.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Hero_ChallengeStage : MonoBehaviour {

    [SerializeField] UILabel star;
    [SerializeField]UILabel left_star;
    [SerializeField]UILabel rewards;
    [SerializeField]Transform buff;
    [SerializeField]Transform hero;
    [SerializeField]UILabel info;
    [SerializeField]Transform stage;
    [SerializeField] Transform[] heros;

    public int choose_type;

    public void Set_ui(ISFSObject result)
    {

        int totalStar = result.GetInt("totalStar");
        int leftStar = result.GetInt("leftStar");
        int nextRewLevel = result.GetInt("nextRewLevel");
        int nextBuffLevel = result.GetInt("nextBuffLevel");
        int currentLevel = result.GetInt("currentLevel");
        Set_stage(currentLevel);
        star.text = totalStar.ToString();
        left_star.text = leftStar.ToString();
        rewards.text= "再过  [00CC00]"+nextRewLevel+"[-]  关结算奖励\n再过  [00CC00]"+nextBuffLevel+"[-]  关兑换增益";
        // heroList is keyed by "1", "2" and so on, matching child names "Hero1", "Hero2" and so
        // on. Each key must have a child with that name.
        ISFSObject herolist = result.GetSFSObject("heroList");
        int size=herolist.Size();
        for (int i = 0; i < size; i++)
        {
            string hero_num = (i+1).ToString();
            ISFSObject herodata = herolist.GetSFSObject(hero_num);
            Transform hero = this.hero.FindChild("Hero" + hero_num);
            // Stores the description and 1-based id on the click handler. Set_choose later reads
            // the description back.
            Hero_ChallengeClick m_click = hero.GetComponent<Hero_ChallengeClick>();
            m_click.info = herodata.GetUtfString("desc");
            m_click.id = i + 1;
            hero.FindChild("star").GetComponent<UILabel>().text = herodata.GetInt("reward").ToString();
            hero.FindChild("num").GetComponent<UILabel>().text = herodata.GetInt("monsterCount").ToString();
            UISprite head = hero.FindChild("head").GetComponent<UISprite>();
            head.spriteName = herodata.GetUtfString("head").ToString();
            head.enabled = true;
        }

        int num = 0;
        ISFSObject buffData = result.GetSFSObject("buffList");

        // Only buffs with a positive value take a slot. Slots fill in key order from buff child 0,
        // so the value of num is the count of buffs shown.
        foreach (var item in buffData.GetKeys() )
        {
            float value = buffData.GetFloat(item);
            if (value > 0)
            {
                Transform b=buff.GetChild(num);
                UILabel buff_vlue = b.FindChild("vlue").GetComponent<UILabel>();
                UILabel buff_atribility=b.FindChild("atribility").GetComponent<UILabel>();
                UISprite buff_icon = b.FindChild("icon").GetComponent<UISprite>();
                // An unlisted key keeps the slot's previous label and icon but still gets the new
                // value.
                switch (item)
                {
                    case "attack":
                        buff_atribility.text = "攻击+";
                        buff_icon.spriteName = "icon_atk";
                        break;
                    case "critRate":
                        buff_atribility.text = "暴击+";
                        buff_icon.spriteName = "icon_critrate";
                        break;
                    case "defense":
                        buff_atribility.text = "防御+";
                        buff_icon.spriteName = "icon_def";
                        break;
                    case "hitRate":
                        buff_atribility.text = "命中+";
                        buff_icon.spriteName = "icon_hitrare";
                        break;
                    case "hitPoint":
                        buff_atribility.text = "生命+";
                        buff_icon.spriteName = "icon_life";
                        break;
                    case "dodgeRate":
                        buff_atribility.text = "躲闪+";
                        buff_icon.spriteName = "icon_miss";
                        break;
                    case "hurtAdd":
                        buff_atribility.text = "伤害+";
                        buff_icon.spriteName = "icon_hurt";
                        break;
                }
                buff_icon.enabled = true;
                // The value is a fraction, so 0.05 shows as "5%".
                buff_vlue.text = (value*100) + "%";
                num++;
            }
            hero.GetChild(1).GetComponent<Hero_ChallengeClick>().OnClick();
        }

    }

    /// <summary>
    /// Sets up to three digit sprites. For 125, it sets num1, num2 and num5. For 7, it sets only
    /// num3, leaving the hundreds and tens sprites as they were.
    /// </summary>
    void Set_stage(int num)
    {
         if (num / 100 > 0)
         {
            stage.FindChild("num1").GetComponent<UISprite>().spriteName = "num" + num / 100;
         }
         if (num / 10 > 0)
         {
             stage.FindChild("num2").GetComponent<UISprite>().spriteName = "num" + num % 100 / 10;
         }
         if (num % 10 > -1)
         {
             stage.FindChild("num3").GetComponent<UISprite>().spriteName = "num" + num % 10;
         }
    }

    public void Set_choose(int num)
    {
        // Resets all three heroes first, so only the chosen one is tweening and the others return
        // to unit scale.
        for (int i = 0; i < 3; i++)
        {
            heros[i].GetComponent<TweenScale>().enabled = false;
            heros[i].localScale = Vector3.one;
        }
        // num is a 0-based index. choose_type stores it 1-based.
        choose_type = num+1;
        info.text = heros[num].GetComponent<Hero_ChallengeClick>().info;
        heros[num].GetComponent<TweenScale>().enabled = true;
    }
}
