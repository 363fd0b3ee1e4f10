/*
 * Popup that lists heroes for an inheritance pick. On Start it moves itself to the Tip layer,
 * reads the chosen source id and mode from the inheritance panel of its parent DJTManeger, and
 * hands the owned heroes to the role list.
 */
using UnityEngine;
using System.Collections.Generic;

    public class ChuanchengUI : MonoBehaviour
    {
        [SerializeField]
        ChuanchengRoleList Rolelist;

        void Start()
        {
            UISystemManager.uiManager.setlayer(transform, GameLayer.Tip);

            DJTManeger d = transform.parent.GetComponent<DJTManeger>();
            ChuanchengManager c = d.GetChildChuancheng().GetComponent<ChuanchengManager>();
            int beforeid = c.beforeID;
            InitRoleList(d.GetHaveHeroList(), beforeid, c.typeBA);

        }

        void InitRoleList(Dictionary<int, CHero> _hero,int _id,TypeBeforeAf _type)
        {
            if (Rolelist == null)
            {
                return;
            }

            Rolelist.InitRoleDate(_hero,_id,_type);
        }
    
    
    }
