/*
 * Controller for the hero hall screen. It shows the player's currencies, keeps the choose panel's
 * candidate list, the owned-hero list and the owned equipment, and keeps one sub-panel at a time
 * under its own transform. Tab handlers remove the current sub-panel and load another, most of
 * them also requesting hero.getHeroList. Server data then arrives through the Set and Replace
 * methods, which update the caches, mirror owned heroes into _System.gamedate and refresh
 * whichever panel is open. It also drives the hero preview model and, for new players, hides tabs
 * and runs a polling coroutine that places weak guide arrows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

    public class DJTManeger : MonoBehaviour
    {
        [SerializeField]
        UILabel jianghun;
        [SerializeField]
        UILabel reputation;
        [SerializeField]
        UILabel gold;
        [SerializeField]
        UILabel assets;

        /// <summary>
        /// Child names of the sub-panels; the GetChild methods look them up with FindChild, so they
        /// must match the loaded objects' names.
        /// </summary>
        [SerializeField]
        string Choose_general_UI;
        [SerializeField]
        string Chuancheng_UI;
        [SerializeField]
        string LianHun_UI;
        /// <summary>
        /// Name of the hero list popup, used both to load it and to delete it.
        /// </summary>
        public string ChuanchengList;

        /// <summary>
        /// Time of the last accepted LianHun button press, read and written by DJTClick for its
        /// half-second debounce.
        /// </summary>
        public float click_wait;

        /// <summary>
        /// Candidates shown in the choose panel, keyed by hero id.
        /// </summary>
        Dictionary<int, CHero> heroList = new Dictionary<int, CHero>();

        /// <summary>
        /// Owned heroes keyed by hero id, read by the LianHun, PeiYang and inheritance panels.
        /// </summary>
        Dictionary<int, CHero> haveheroList = new Dictionary<int, CHero>();

        Dictionary<int,heroequip> haveequip = new Dictionary<int,heroequip>();


        public static int g_defaultChooseHeroId = -1;
        /// <summary>
        /// Which guide arrow SetWeakGuide has placed: 0 and 1 for the LianHun steps, 2 and 3 for
        /// the PeiYang steps, -1 for none. Each arrow is placed once and placed again only after it
        /// has been hidden.
        /// </summary>
        int setps = -1;

        public int free_cost;
        /// <summary>
        /// Dropped when the LianHun panel is not open.
        /// </summary>
        public void set_lianhun_free_times(int times)
        {
            Transform l = transform.FindChild("LianHun_UI");
            if (l == null)
            {
                return;
            }

            LianHun h = l.GetComponent<LianHun>();

            h.set_free_cost(times);
        }

        void Awake()
        {
            resetmoney();
        }

        void Start()
        {
            StartCoroutine(SetWeakGuide());
            SetDJT();
        }

        public Transform GetChildChoose()
        {
            return transform.FindChild(Choose_general_UI);
        }

        public Dictionary<int, heroequip> get_equip_list()
        {
            return haveequip;
        }
        public void set_equip_list(Dictionary<int, heroequip> _list2)
        {
            this.haveequip = _list2;
        }

        /// <summary>
        /// Linear search on heroid rather than a key lookup, returning null when nothing matches;
        /// GetChooseCHero and GetGenHave below search their lists the same way.
        /// </summary>
        public heroequip getchoosec_heroequip(int _id)
        {



            foreach (heroequip c in this.haveequip.Values)
            {
                if (c.heroid == _id)
                {
                    return c;
                }
            }
            return null;
        }
        
        public CHero GetChooseCHero(int _id)
        {
            foreach (CHero c in heroList.Values)
            {
                if (c.id == _id)
                {
                    return c;
                }
            }
            return null;
        }


        public CHero GetGenHave(int _id)
        {
            foreach (CHero c in haveheroList.Values)
            {
                if (c.id == _id)
                {
                    return c;
                }
            }
            return null;
        }


        public void  resetmoney()
        {
            _System.gamedate.SetMoney(jianghun, _System.gamedate.GetMainDate().jianghun);
            _System.gamedate.SetMoney(reputation, _System.gamedate.GetMainDate().reputation);
            _System.gamedate.SetMoney(assets, _System.gamedate.GetMainDate().assets);
            _System.gamedate.SetMoney(gold, _System.gamedate.GetMainDate().gold);
        }


        /// <summary>
        /// The hero moves into gamedate's owned list only if it was a candidate, but its card is
        /// removed from an open choose panel either way. When the last card is gone, the panel is
        /// reset.
        /// </summary>
        public void RemoveChooseHero(CHero _hero)
        {
            if (heroList.ContainsKey(_hero.id))
            {
                _System.gamedate.AddRoleHaveHeroList(_hero);
                heroList.Remove(_hero.id);
            }
            Transform p = GetChildChoose();
            if (p == null)
            {
                Debug.Log("remove-return");
                return;
            }

            Transform l = p.FindChild("general_list");



            l.GetComponent<ChooseGeneral_list>().DeleteRole(_hero.id);
            if (l.FindChild("Panel").GetChildCount() == 0)
            {
                p.GetComponent<ChooseGeneralUI>().reset();
            }
        }


        public Dictionary<int, CHero> GetChooseHeroList()
        {

            return heroList;
        }


        /// <summary>
        /// An empty list is ignored, so the previous candidates stay. Otherwise the list is
        /// replaced and the choose panel is refilled if it is open.
        /// </summary>
        public void SetChooseDate(Dictionary<int, CHero> _list)
        {
            if (_list.Count > 0)
            {
                heroList = _list;

                Transform p = GetChildChoose();
                if (p == null)
                {
                    return;
                }

                ChooseGeneralUI c = p.GetComponent<ChooseGeneralUI>();
                if (c == null)
                {
                    return;
                }
                c.SetHeroList(heroList,true);
            }
        }


        public Transform GetChildChuancheng()
        {
            return transform.FindChild(Chuancheng_UI);
        }

        /// <summary>
        /// Only heroes already in the owned list are written back to gamedate. The inheritance
        /// panel is then reset, which needs that panel to be open.
        /// </summary>
        public void ReplacRoleDate_Chuancheng(CHero _b, CHero _f)
        {

            if (haveheroList.ContainsKey(_b.id))
            {
                _System.gamedate.ReplaceRoleHaveHeroList(_b);
            }

            if (haveheroList.ContainsKey(_f.id))
            {
                _System.gamedate.ReplaceRoleHaveHeroList(_f);
            }

            Transform tf = GetChildChuancheng();
            tf.GetComponent<ChuanchengManager>().Reset_UI();
        }



        public Transform GetChildLianHun()
        {
            return transform.FindChild(LianHun_UI);
        }


        /// <summary>
        /// An empty list is ignored; otherwise it replaces the owned list and is also passed to
        /// gamedate.
        /// </summary>
        public void SetLianHunDate(Dictionary<int, CHero> _list)
        {
            if (_list.Count > 0)
            {
                haveheroList = _list;
                _System.gamedate.SetRoleHaveHeroList(_list);
            }
        }

        public void ReplaceRoleDate_LianHun(CHero _hero)
        {
            if (haveheroList.ContainsKey(_hero.id))
            {
                _System.gamedate.ReplaceRoleHaveHeroList(_hero);
            }

            Transform tf = GetChildLianHun();
            tf.GetComponent<LianHun>().SetValue(_hero);

        }

        /// <summary>
        /// The cache and the panel are updated only while the LianHun panel is open; otherwise the
        /// new values are dropped.
        /// </summary>
        public void SetChangValue(int _power,int _command,int _intel,int _id )
        {
            
            Transform t = GetChildLianHun();
            if( t == null)
            {
                return;
            }

            SetHaveHeroValue(_power,_command,_intel,_id);

            LianHun h = t.GetComponent<LianHun>();
                h.SetChangValue(_power,_command,_intel, _id);
        }

        /// <summary>
        /// Writes into the cached CHero and pushes it to gamedate; ids not in the owned list are
        /// ignored.
        /// </summary>
        void SetHaveHeroValue(int _power, int _command, int _intel, int _id)
        {
            if (haveheroList.ContainsKey(_id))
            {
                haveheroList[_id].changPower = _power;
                haveheroList[_id].changCommand = _command;
                haveheroList[_id].changIntelligence = _intel;

                _System.gamedate.ReplaceRoleHaveHeroList(haveheroList[_id]);
            }
        }


        public Dictionary<int, CHero> GetHaveHeroList()
        {
            return haveheroList;
        }

        /// <summary>
        /// Destroys only the first child not named Main_UI and stops, so it expects at most one
        /// sub-panel besides Main_UI.
        /// </summary>
        public void DeleteObject()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform c =  transform.GetChild(i);
                if (c.name != "Main_UI")
                {
                    UISystemManager.uiManager.DestroyResources(c.gameObject);
                    break;                
                }
            }
        }

        public void DeleteObject(string _name)
        {
            Transform c = transform.FindChild(_name);
            if (c == null)
            {
                return;
            }

            UISystemManager.uiManager.DestroyResources(c.gameObject);
        }

        /// <summary>
        /// Each tab switch destroys the preview model, removes the current sub-panel and loads the
        /// new one. The LianHun, inheritance and PeiYang tabs also request hero.getHeroList first.
        /// </summary>
        public void Click_zhaomu()
        {
            close_show(true);
            UISystemManager.uiManager.djtUI.DeleteObject();
            UISystemManager.uiManager.GetLoadUI("DJT", transform, "Choose_general_UI", false);
        }

        public void Click_lianhun()
        {
            close_show(true);
            _System.netWorld.SendQuestionScenceInfo("hero.getHeroList", false);
            UISystemManager.uiManager.djtUI.DeleteObject();
            UISystemManager.uiManager.GetLoadUI("DJT", transform, "LianHun_UI", false);
        }

        public void Click_chuancheng()
        {
            close_show(true);
            _System.netWorld.SendQuestionScenceInfo("hero.getHeroList", false);
            UISystemManager.uiManager.djtUI.DeleteObject();
            UISystemManager.uiManager.GetLoadUI("DJT", transform, "Chuancheng_UI", false);
        }

        public void Click_peiyang()
        {
            close_show(true);
            _System.netWorld.SendQuestionScenceInfo("hero.getHeroList", false);
            UISystemManager.uiManager.djtUI.DeleteObject();
            UISystemManager.uiManager.GetLoadUI("DJT", transform, "PeiYang_UI", false);
        }

        /// <summary>
        /// Default preview position for panels that use the short overload, with the des flag set
        /// to true.
        /// </summary>
        public void ShowRoleMod(heroequip h)
        {
            Vector3 v1 = new Vector3(-365.6f, -55.53f, 0); 
            ShowRoleMod(h,v1,true);
        }

        /// <summary>
        /// Equipment slot 2 supplies the armour path and slot 1 the weapon path, each left empty
        /// when its slot is null. Hero id 0 uses SetHeroShow with the player's gender, the type and
        /// both paths; any other hero uses SetRoleShow with the weapon only and des as its last
        /// flag. The battle camera is switched on afterwards in every case.
        /// </summary>
        public void ShowRoleMod(heroequip h , Vector3 pos1 , bool des)
        {

            string weaponPath = string.Empty;
            string armourPath = string.Empty;

            Vector3 pos2 = new Vector3(0.9f,0.9f, 0);

            if (h.equipments[2] != null)
            {
                armourPath = h.equipments[2].toolIndexName;
            }

            if (h.equipments[1] != null)
            {
                weaponPath = h.equipments[1].toolIndexName;
            }

            if (h.heroid == 0)
            {
                _System.battle.showRole.SetHeroShow(_System.gamedate.GetMainDate().gender,h.type,armourPath,weaponPath,pos1,pos2);
            }
            else if (des)
            {
                _System.battle.showRole.SetRoleShow(h.heroid, weaponPath, pos1, pos2 ,true);
            }

            else  {
                _System.battle.showRole.SetRoleShow(h.heroid, weaponPath, pos1, pos2 ,false);
            }

            _System.Instance.SetBattleCamera(true);     
        }

        public void close_show()
        {
            _System.Instance.SetBattleCamera(false);    
        }

        /// <summary>
        /// With true the preview model is destroyed as well; the argument-less overload only turns
        /// the camera off.
        /// </summary>
        public void close_show(bool des_role)
        {
            if(des_role)
            _System.battle.showRole.DestroyShoeRoleMod();
            _System.Instance.SetBattleCamera(false);
        }

        /// <summary>
        /// Weapon type codes 1 to 7 map to display names; any other value returns the text "null",
        /// not a null reference.
        /// </summary>
        public string change_weapon(int i)
        {

            switch (i) {
                case 1:
                    return "剑";
                case 2:
                    return "刀";
                case 3:
                    return "大刀";
                case 4:
                    return "长枪";
                case 5:
                    return "扇";
                case 6:
                    return "拳套";
                case 7:
                    return "弓";
                default:
                    return "null";
            }
        }

        /// <summary>
        /// Appends the number to a fixed prefix: quality 3 gives icon_qaulity3 here and quality3
        /// from set_quality_bg.
        /// </summary>
        public string set_quality_icon(int quality)
        {
            string name = "icon_qaulity";
            name += quality.ToString();
            return name;
        }
        public string set_quality_bg(int quality)
        {
            string name = "quality";
            name += quality.ToString();
            return name;
        }

        /// <summary>
        /// Polling loop for the weak guide. Each run waits 0.5 s, updates the arrow for the current
        /// step and then starts a fresh copy of itself. It stops when guidance is off, the player
        /// is not new, or the step has no case here. In eWeak_2 and eWeak_4 it points at the action
        /// button while that sub-panel is open and at its tab otherwise; eWeak_15 keeps looping
        /// with no change.
        /// </summary>
        public IEnumerator SetWeakGuide()
        {
            if (!WeakGuide.isWeakGuide || !GameDate.isNewPlay)
            {
                yield break;
            }
            yield return new WaitForSeconds(0.5f);

            Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
            WeakGuide w = weak_.GetComponent<WeakGuide>();
            switch (WeakGuide.weakType)
            {
                case eWeakGuideType.eWeak_2:
                    Transform lh_ = transform.FindChild("LianHun_UI");
                    if (lh_ != null)
                    {
                        // setps 0 means this arrow and the LianHun guide prefab are already
                        // placed. Once the arrow is hidden, setps returns to -1 so the next run
                        // places them again.
                        if (setps != 0)
                        {
                            w.SetArrow(transform.FindChild("LianHun_UI/Panel/Button/LianHun_Btn").position, w.strDes[9], eArrowType.right);
                            GameObject lianhunGuide = Resources.Load("Guide/WeakGuide/LianhunGuide") as GameObject;
                            GameObject oLH = null;
                            oLH = Instantiate(lianhunGuide) as GameObject;
                            oLH.transform.parent = weak_;
                            oLH.transform.name = lianhunGuide.name;
                            oLH.transform.localScale = lianhunGuide.transform.localScale;
                            oLH.transform.localPosition = lianhunGuide.transform.localPosition;
                            setps = 0;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                    else if (setps != 1)
                    {
                        // Leaving the LianHun panel removes the guide prefab created above before
                        // the arrow moves to the tab.
                        Transform lhg = weak_.FindChild("LianhunGuide");
                        if (lhg != null)
                            Destroy(lhg.gameObject);
                        w.SetArrow(transform.FindChild("Main_UI/Tab_Equipment1").position, w.strDes[8], eArrowType.right);
                        setps = 1;
                    }
                    else if (!w.arrow.active)
                        setps = -1;
                    break;
                case eWeakGuideType.eWeak_4:
                    Transform py_ = transform.FindChild("PeiYang_UI");
                    if (py_ != null)
                    {
                        if (setps != 2)
                        {
                            w.SetArrow(transform.FindChild("PeiYang_UI/Panel/Peiyang_Btn").position, w.strDes[12], eArrowType.left);
                            setps = 2;
                        }
                        else if (!w.arrow.active)
                            setps = -1;
                    }
                    else if (setps != 3)
                    {
                        w.SetArrow(transform.FindChild("Main_UI/Tab_Equipment3").position, w.strDes[11], eArrowType.right);
                        setps = 3;
                    }
                    else if (!w.arrow.active)
                        setps = -1;
                    break;
                case eWeakGuideType.eWeak_15:
                   
                    break;
                // Any other step hides the arrow and ends the loop without restarting it.
                default:
                    if (w.arrow.active)
                        w.arrow.SetActiveRecursively(false);
                    yield break;
            }
            StartCoroutine(SetWeakGuide());
        }

        /// <summary>
        /// For new players at eWeak_15 or earlier, Tab_Equipment2 is hidden, Tab_Equipment3 stays
        /// hidden before eWeak_5 and Tab_Equipment1 before eWeak_3. These checks depend on the
        /// enum's declared order.
        /// </summary>
        void SetDJT()
        {
            if (!GameDate.isNewPlay)
            {
                return;
            }
            if (WeakGuide.weakType <= eWeakGuideType.eWeak_15)
            {
                transform.FindChild("Main_UI/Tab_Equipment2").gameObject.SetActiveRecursively(false);
                if (WeakGuide.weakType < eWeakGuideType.eWeak_5)
                    transform.FindChild("Main_UI/Tab_Equipment3").gameObject.SetActiveRecursively(false);
                if (WeakGuide.weakType < eWeakGuideType.eWeak_3)
                    transform.FindChild("Main_UI/Tab_Equipment1").gameObject.SetActiveRecursively(false);
            }
        }
    }
