/*
 * Runs a loading bar that creeps toward 0.9 until loading ends, then fills to 1 and destroys
 * itself.
 */
using UnityEngine;

/*
 * 大加载界面（UI 根下的 "BigLoading"，LoadRes.SetLoading 生成）：登录、进游戏时盖住全屏
 *   显示一条随机提示和进度条。加载完成（LoadRes.isLoadingComplete，或出了选角色界面）后进度走满再关闭；
 *   登录失败等收不到结果时，超时也关闭。新手引导加载完时由引导关掉（BeginnersguideManager）
 */
public class BigLoading : MonoBehaviour
{
    public UILabel m_labelTips;     //提示
    public UISlider m_slider;       //进度条
    public string[] m_tips;         //提示语
    public float m_speed = 0.5f;    //每秒走的进度，没加载完最多走到 0.9
    public float m_timeout = 15f;

    float m_progress = 0;
    float m_startTime = 0;

    public void InitInfo()
    {
        // Resets the static flag so a finish from an earlier load cannot close this one at once.
        LoadRes.isLoadingComplete = false;
        m_progress = 0;
        m_startTime = Time.time;
        if (m_labelTips != null && m_tips != null && m_tips.Length > 0)
        {
            m_labelTips.text = m_tips[Random.Range(0, m_tips.Length)];
        }
        SetProgress();
    }

    void Update()
    {
        bool complete = LoadRes.isLoadingComplete || transform.parent.FindChild("ChooseRole") != null
            || Time.time - m_startTime > m_timeout;
        // With speed 0.5, the bar reaches 0.9 after 1.8 s and waits there. Once complete, it needs
        // 0.2 s more to reach 1. The timeout counts from InitInfo.
        m_progress = Mathf.Min(complete ? 1f : 0.9f, m_progress + m_speed * Time.deltaTime);
        SetProgress();
        if (m_progress >= 1f)
        {
            Destroy(gameObject);
        }
    }

    void SetProgress()
    {
        if (m_slider != null)
        {
            m_slider.sliderValue = m_progress;
        }
    }
}
