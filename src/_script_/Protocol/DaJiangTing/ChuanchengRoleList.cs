/*
 * Builds the grid of hero cards for picking one side of an inheritance. Awake loads the card
 * prefab from Resources. GetHeroList filters the owned-hero dictionary by mode, and InitRoleDate
 * clones, fills and lays out one card per qualifying hero before asking the UIGrid to reposition
 * them. InitRoleDate relies on Awake having run, since it returns without building anything while
 * the prefab transform is null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

    public class ChuanchengRoleList : MonoBehaviour
    {

        /// <summary>
        /// Resources path of the card prefab; the other serialized strings are child names looked
        /// up inside each cloned card.
        /// </summary>
        [SerializeField]
        string path;
        Transform role;
        [SerializeField]
        string level;
        [SerializeField]
        string name;
        [SerializeField]
        string head;


        void Awake()
        {
            GameObject g = Resources.Load(path) as GameObject;
            role = g.transform;
        }


        /// <summary>
        /// In the be mode every hero except id 0 and _id qualifies. In the af mode the level of
        /// hero _id is found first, staying 0 if that id is not present. Every other non-zero hero
        /// at that level or lower then qualifies: with _id at level 30, a level-30 hero is kept and
        /// a level-31 hero is dropped.
        /// </summary>
        ArrayList GetHeroList(Dictionary<int, CHero> _hero,int _id,TypeBeforeAf _type)
        {
                ArrayList a = new ArrayList();
                switch (_type)
                {
                    case TypeBeforeAf.be:
                        foreach (CHero c in _hero.Values)
                        {
                            if (c.id == 0 || c.id == _id)
                            {
                                continue;
                            }
                            a.Add(c);
                        }
                        break;

                    case TypeBeforeAf.af:
                        int l = 0;
                        // This first pass only finds the reference level, because the filter below
                        // needs it before any hero is compared.
                        foreach (CHero c in _hero.Values)
                        {
                            if (c.id == _id)
                            {
                                l = c.level;
                            }
                        }

                        foreach (CHero c in _hero.Values)
                        {
                            if (c.id == _id)
                            {
                                continue;
                            }

                            if (l >= c.level && c.id != 0)
                            {
                                a.Add(c);
                            }
                        }
                        break;
                }
                return a;
        }


        void SetChooseHero( int _id)
        {



        }


        public void InitRoleDate(Dictionary<int,CHero> _hero,int _id, TypeBeforeAf _type)
        {

            // Only the af mode retitles the parent panel's label, and it happens before the early
            // returns, so the title changes even when no card is built.
            if (_type == TypeBeforeAf.af)
            {
                transform.parent.FindChild("Panel").FindChild("Label").GetComponent<UILabel>().text = "选择继承者";
            }

            if (role == null)
            {
                return;
            }


            int count = _hero.Count;

            if (count == 0)
            {
                return;
            }

            // Colour prefixes are indexed by quality minus one, so quality 1 uses entry 0; a
            // hero's quality must be at least 1 and within the array's length.
            string[] strColor = _System.Instance.GetComponent<PublicElement>().GetCol();


            ArrayList a = GetHeroList(_hero,_id,_type);


            if (a.Count == 0)
            {
                return;
            }

            Transform t = transform.FindChild("Panel");
            Vector3 v3 = role.localPosition;

            // At most two columns, with rows computed as count / col + count % col. For example, 5
            // heroes give col 2 and 3 rows, and the index check below skips the sixth slot.
            int col = (a.Count > 2) ? 2 : a.Count;
            int all_level = (a.Count / col) + (a.Count % col);

            for (int i = 0; i < all_level; i++)
            {
                for (int k = 0; k < col; k++)
                {
                    int index = (i * col) + k;
                    if (index < a.Count)
                    {
                        GameObject item = Instantiate(role.gameObject) as GameObject;
                        item.transform.parent = t;
                        item.transform.localScale = role.localScale;
                        item.transform.name = role.name;
                        item.transform.localPosition = role.localPosition;
                        item.layer = 11;

                        CHero h = a[index] as CHero;
                        Transform tf = item.transform;         
                        // The head sprite sits in a same-named child of the head node. That head
                        // node also carries the DJTClick that receives the hero id, and DJTClick
                        // decides what a click does from the node's name.
                        UISprite head_f = tf.FindChild(head).FindChild(head).GetComponent<UISprite>();
                        head_f.spriteName = h.head;
                        head_f.enabled = true;


                        UILabel level_f = tf.FindChild(level).GetComponent<UILabel>();
                        level_f.text = h.level.ToString() ;

                        UILabel name_f = tf.FindChild(name).GetComponent<UILabel>();

                        string qual = strColor[h.quality - 1];
                        name_f.text = qual + h.name;

                        DJTClick c = tf.FindChild(head).GetComponent<DJTClick>();
                        c.SetId(h.id);

                        UISprite inwer = tf.FindChild("inwar").GetComponent<UISprite>();
                        if (h.inWar)
                        {
                            inwer.enabled = true;
                        }
                        else
                        {
                            inwer.enabled = false;
                        }                    
                    }
                }
            }

            // Each card was placed at the prefab's own position; this reposition is what spreads
            // them into the grid.
            transform.FindChild("Panel").GetComponent<UIGrid>().Reposition();
        }
    }
