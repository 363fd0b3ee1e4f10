/*
 * Fills the grid of general cards under this transform from a hero dictionary. The first ten
 * heroes reuse existing children; any more are cloned from roleObj. Each card with a "head" child
 * gets a level, a head sprite, a name coloured by quality, an in-war marker when the hero's id
 * appears in _pos, and a BuZhenClick set up for dragging. Afterwards the grid is repositioned,
 * children are renamed to their role ids, and the loading display is turned off when the BuZhen_UI
 * panel is open.
 */
using UnityEngine;
using System.Collections.Generic;

public class General_List : MonoBehaviour {

    public string path;
    public string RoleHead;
	public Transform roleObj;
    public string DragTexTrue;

	void Awake () {

	}

    //UI界面打开时调用

	public void InitHaveRoleInfo(Dictionary<int, CHero> _hero, int[] _pos)
    {
        // Without roleObj nothing is filled, not even the ten reused cards.
        if (roleObj == null)
        {
            return;
        }
        int i = 0;
        int number = 0;
        string[] quali_color = _System.Instance.GetComponent<PublicElement>().GetCol();
        foreach (CHero value in _hero.Values)
        {
            Transform role;
            // Needs at least ten existing children. With fewer heroes, the unused children are
            // left as they were.
            if (i < 10)
            {
                role = this.transform.GetChild(i);
                
            }
            else//在创建一个
            {
                GameObject hero = Instantiate(roleObj.gameObject) as GameObject;
                hero.transform.parent = this.transform;
                hero.transform.localScale = roleObj.localScale;
                hero.transform.localPosition = roleObj.localPosition;
                role = hero.transform;
                // A clone copies roleObj's state, so its marker is hidden here. On reused cards
                // this method only ever turns the marker on, never off.
                role.FindChild("inwar").GetComponent<UISprite>().enabled = false;

            }
            Transform head = role.FindChild("head");
            if(head != null)
            {
                Transform headOut = head.FindChild("head");                //设置武将头像
                UISprite headName = headOut.GetComponent<UISprite>();


                Transform inwar = role.FindChild("inwar");
                role.FindChild("level").GetComponent<UILabel>().text = "Lv" + value.level.ToString();
                role.FindChild("level").GetComponent<UILabel>().enabled = true;

                headName.spriteName = value.head;

                UILabel playerName1 = role.FindChild("name").GetComponent<UILabel>();
                // Quality is 1-based. Example: quality 3 reads quali_color[2].
                string qualicolor = quali_color[value.quality - 1];
                string picMianoName = value.name;
                // Id 0 is the main lord. Its name becomes "主公" and its head sprite comes from the
                // player's avatar instead of the hero record.
                if (value.id == 0)
                {
                    picMianoName = "主公";
                    CMainData _my = _System.gamedate.GetMainDate();
                    headName.spriteName = _System.pubElemt.GetHeadName(_my.avataId);
                }
                playerName1.text = qualicolor + picMianoName;
                playerName1.enabled = true;

                headName.enabled = true;
                UISprite xian = role.FindChild("xian").GetComponent<UISprite>();
                xian.enabled = true;
                UISprite no_man = role.FindChild("no_man").GetComponent<UISprite>();
                no_man.enabled = false;
                // Every entry of _pos is checked, and any match with the hero's id turns the
                // in-war marker on.
                for (int i_t = 0; i_t < _pos.Length; i_t++)
                {
                    if (_pos[i_t] == value.id)
                    {
                        inwar.GetComponent<UISprite>().enabled = true;
                    }
                }



                BuZhenClick bzc = role.FindChild("head").GetComponent<BuZhenClick>();

                if (bzc == null)
                {
                    GameObject hh = role.FindChild("head").gameObject;
                    bzc = hh.AddComponent<BuZhenClick>();
                }
                // DragTexTrue names a sibling of this list, under the same parent, that carries
                // the DragTextrue component.
                bzc.drag = transform.parent.FindChild(DragTexTrue).GetComponent<DragTextrue>();
                bzc.SetListType(BuZhenManager.ListType.genera);
                bzc.Tex = headOut.parent.name;
                bzc.RoleId = value.id;
            }

            i++;

        }

        transform.GetComponent<UIGrid>().Reposition();
        int count = _hero.Count;
        // After repositioning, the first _hero.Count children are each renamed to their RoleId.
        // Example: RoleId 5 gives the name "5". Each of those children needs a BuZhenClick on its
        // "head".
        for (int i_m = 0; i_m < count; i_m++)
        {
            Transform tt = transform.GetChild(i_m);
            int RoleId = tt.FindChild("head").GetComponent<BuZhenClick>().RoleId;
            tt.name = RoleId.ToString();
        }

        // Loading is turned off only when a "BuZhen_UI" child exists under the UI manager.
        if (UISystemManager.uiManager.transform.FindChild("BuZhen_UI") != null)
        {
            _System.netWorld.SetLoading(false);

        }
    }
}
