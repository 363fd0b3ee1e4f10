/*
 * Fills the full-star reward panel from Duplicate.score_reward. Each of the four reward amounts
 * that is above 0 has its slot enabled and labelled with the amount. Amounts of 0 or below leave
 * their slot as the prefab set it.
 */
using UnityEngine;

public class Inner_full_reward : MonoBehaviour
{

    /// <summary>
    /// Slots in a fixed order: asset, jianghun, gold, reputation. Index 3 is read whenever
    /// reputation is positive, so the array needs four entries.
    /// </summary>
    [SerializeField]
    private Transform[] rewards;
    // Use this for initialization
    void Start()
    {
        scoreReward reward = UISystemManager.uiManager.duplicate.score_reward;
        if (reward.asset > 0)
        {
            Transform reward0 = rewards[0];
            UISystemManager.uiManager.set_enable(reward0, true);
            reward0.FindChild("Label").GetComponent<UILabel>().text = reward.asset.ToString();
        }
        if (reward.jianghun > 0)
        {
            Transform reward1 = rewards[1];
            UISystemManager.uiManager.set_enable(reward1, true);
            reward1.FindChild("Label").GetComponent<UILabel>().text = reward.jianghun.ToString();
        }
        if (reward.gold > 0)
        {
            Transform reward2 = rewards[2];
            UISystemManager.uiManager.set_enable(reward2, true);
            reward2.FindChild("Label").GetComponent<UILabel>().text = reward.gold.ToString();
        }
        if (reward.reputation > 0)
        {
            Transform reward3 = rewards[3];
            UISystemManager.uiManager.set_enable(reward3, true);
            reward3.FindChild("Label").GetComponent<UILabel>().text = reward.reputation.ToString();
        }
    }

}
