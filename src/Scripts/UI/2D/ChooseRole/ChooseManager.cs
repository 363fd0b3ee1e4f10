/*
 * Builds the role-creation request from the typed name plus the chosen gender and avatar, which
 * change_choose parses from the clicked button's name.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/*
 * 创建角色界面（UI 根下的 "ChooseRole"），按钮在 ChooseRoleEvent
 *   Rang 随机名字；角色按钮名为 "性别_头像编号"（如 1_1 男，2_3 女），点中即选它；StartGo 创建角色（User.createUserRole）
 */
public class ChooseManager : MonoBehaviour {

    public UIInput m_inputName;         //角色名
    public Transform m_choose;          //选中框
    public string[] m_firstName = { "赵", "钱", "孙", "李", "周", "吴", "郑", "王", "诸葛", "司马", "夏侯", "欧阳" };
    public string[] m_lastName = { "云", "飞", "羽", "亮", "权", "瑜", "超", "忠", "懿", "昭", "逸", "凌风", "子龙", "孟德" };

    int m_gender = 1;                   //1 男 2 女
    int m_avataId = 1;                  //头像编号（PublicElement.GetHeadName）

    //随机名字
    public void RangName()
    {
        // Random.Range with ints excludes the upper bound, so both indices are valid, and the
        // lists give 12 × 14 names.
        string name = m_firstName[Random.Range(0, m_firstName.Length)] + m_lastName[Random.Range(0, m_lastName.Length)];
        m_inputName.text = name;
    }

    //创建角色并进入游戏
    public void QueGoToGame()
    {
        // Trim makes a name of only spaces count as empty.
        string name = m_inputName.text.Trim();
        if (name == string.Empty)
        {
            UISystemManager.uiManager.Load_Tx_Warming("请输入角色名", 2);
            ChooseRoleEvent.isOK = true;
            return;
        }
        SFSObject param = new SFSObject();
        param.PutUtfString("userRoleName", name);
        param.PutInt("gender", m_gender);
        // avataId is sent as a string, while gender is sent as an int.
        param.PutUtfString("avataId", m_avataId.ToString());
        _System.netWorld.Sendqestion("User.createUserRole", param, true);
    }

    //选角色
    public void change_choose(string name, Transform t)
    {
        string[] s = name.Split('_');
        // Names without exactly one underscore are ignored, and a part that isn't an integer makes
        // Convert.ToInt32 throw. For example, 2_3 sets gender 2 and avatar 3.
        if (s.Length != 2)
        {
            return;
        }
        m_gender = System.Convert.ToInt32(s[0]);
        m_avataId = System.Convert.ToInt32(s[1]);
        if (m_choose != null)
        {
            // The choose frame moves onto the clicked button's local position.
            m_choose.localPosition = t.localPosition;
        }
    }
}
