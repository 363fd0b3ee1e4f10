/*
 * Builds and tears down a battle view under this object. InitBattlerInfo runs four steps in order,
 * each finishing before the next starts: load the background scene, preload buff and skill-effect
 * clips for both sides, load and place every attacker and defender model, then pass both sides'
 * info to the battle UI. Models are kept in Role by slot, with attacker positions 0–8 and defender
 * positions offset by 9, under the "Player" and "Enemy" children. Other code reads the collected
 * clips through the getters, and ClearAllBattleInfo empties them and destroys what was spawned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using EasyMotion2D;

public class MyActionInfo : MonoBehaviour
{
    /// <summary>
    /// Local positions indexed by the attacker slot 0–8; SetRoleInfo reads PlayerPos[_pos].
    /// </summary>
    [SerializeField]
    Vector3[] PlayerPos;

    /// <summary>
    /// Indexed by the defender's own position, that is Role slot minus 9.
    /// </summary>
    [SerializeField]
    Vector3[] EnemyPos;

    /// <summary>
    /// Spawned models by slot: 0–8 for the attacker side and 9–17 for defenders at pos + 9. A pos
    /// outside these ranges indexes past the 18 entries.
    /// </summary>
    GameObject[] Role = new GameObject[18];

    /// <summary>
    /// Prefix for role model paths: LoadInitRole appends the city and then the model name, and
    /// passes the same full path to weapon setup.
    /// </summary>
    [SerializeField]
    string path;

    /// <summary>
    /// Prefix put in front of the scene name chosen in InitBattlerScence.
    /// </summary>
    [SerializeField]
    string Scence;

    /// <summary>
    /// Name of a child of the battle UI; the Transform it finds becomes each role script's
    /// damageMessage.
    /// </summary>
    [SerializeField]
    string hitMessage;

    GameObject ScenceObj = null;
    /// <summary>
    /// Each yielded StartCoroutine waits for that step to finish. The last step returns a bool
    /// rather than a coroutine, so yielding its result only waits one frame before the sequence
    /// ends.
    /// </summary>
    public IEnumerator InitBattlerInfo(CBattlerRoleInfo _attacker, CBattlerRoleInfo _defener, string effectTips)
    {

        _System.Instance.BattlerCamera.depth = 0f;

        // The scene depends only on the defender's type.
        yield return StartCoroutine(InitBattlerScence(_defener.type));

        // Clips are collected before any role model is created.
        yield return StartCoroutine(LoadBattleBuffAndSkillEffect(_attacker, _defener));

        yield return StartCoroutine(InitBattleRoleInfo(_attacker, _defener));

        yield return InitBattlerUIInfo(_attacker.roleInfo, _defener.roleInfo,effectTips );

    }
    public IEnumerator InitBattleRoleInfo(CBattlerRoleInfo _attacker, CBattlerRoleInfo _defener)
    {

        // Looked up once and handed unchanged to every spawned role, attacker and defender alike.
        Transform hit_ = UISystemManager.uiManager.battlerUI.transform.FindChild(hitMessage);

        int playNum = _attacker.heros.Length;

        // monbers[0] is the suffix used when the armor string matches none of the four cases, and
        // entries 1–4 go with the four listed armor values.
        string[] monbers = _System.pubElemt.GetMonbers();
        string monber = monbers[0];

        string[] RolePathCity = _System.pubElemt.GetRolePathCity();
        string[] RoleType = _System.pubElemt.GetRoleType();
        // The defender type is published to StartBattart before any model loads.
        StartBattart.pvType = _defener.type;


        // Declared outside the loops and shared by both sides, so a sex or type other than 1 or 2
        // leaves the value from an earlier hero in place.
        string _city = string.Empty;
        string _name = string.Empty;
        for (int i = 0; i < playNum; i++)
        {

            CAppearancesRoleInfo hero_ = _attacker.heros[i];

            // An id of 0 marks the side's main character, built from roleInfo; any other id is
            // looked up in the role table.
            int id_ = hero_.id;
            if (id_ == 0)
            {

                switch (_attacker.roleInfo.armor)
                {

                    case "pijia":
                        monber = monbers[1];
                        break;
                    case "yulinjia":
                        monber = monbers[2];
                        break;
                    case "panlongkai":
                        monber = monbers[3];
                        break;
                    case "longgubaojia":
                        monber = monbers[4];
                        break;
                }
                // Sex 1 takes RolePathCity[0] and sex 2 takes RolePathCity[1].
                if (_attacker.roleInfo.sex == 1)
                {

                    _city = RolePathCity[0];
                }
                else if (_attacker.roleInfo.sex == 2)
                {

                    _city = RolePathCity[1];
                }

                // The indices cross over: type 1 takes RoleType[1] and type 2 takes RoleType[0].
                // For example, type 1 with armor "yulinjia" gives RoleType[1] + monbers[2].
                if (_attacker.roleInfo.type == 1)
                {
                    _name = RoleType[1] + monber;
                }
                else if (_attacker.roleInfo.type == 2)
                {
                    _name = RoleType[0] + monber;
                }

                // Attacker heroes go straight into slot hero_.pos, so pos has to be 0–8 for the
                // model to land under Player.
                yield return StartCoroutine(LoadInitRole(hit_, hero_.pos, _name, _city, hero_, _attacker.roleInfo.type, _attacker.roleInfo.sex, _attacker.roleInfo.weaponIndex));
            }
            else
            {

                // Other heroes use the table's model name and city, with type and sex passed as 0
                // and the hero's own weaponIndex.
                RoleInfo r = GetRoleInfo(id_);

                string city_ = _System.pubElemt.GetCity(r.city);

                yield return StartCoroutine(LoadInitRole(hit_, hero_.pos, r.MoName, city_, hero_, 0, 0, hero_.weaponIndex));
            }

        }

        // The defender type decides how models are built: types 1 and 5 like the attacker side, 2
        // and 6 from the monster table, 3 and 4 as bosses. Any other type spawns no defenders.
        switch (_defener.type)
        {
            case 1:
            case 5:
                int enemyNum = _defener.heros.Length;
                for (int i = 0; i < enemyNum; i++)
                {
                    CAppearancesRoleInfo hero_ = _defener.heros[i];
                    int id_ = hero_.id;
                    if (id_ == 0)
                    {
                        // Reset to the default suffix before matching, because monber may still
                        // hold the attacker's choice.
                        monber = monbers[0];

                        switch (_defener.roleInfo.armor)
                        {

                            case "pijia":
                                monber = monbers[1];
                                break;
                            case "yulinjia":
                                monber = monbers[2];
                                break;
                            case "panlongkai":
                                monber = monbers[3];
                                break;
                            case "longgubaojia":
                                monber = monbers[4];
                                break;

                        }

                        if (_defener.roleInfo.sex == 1)
                        {

                            _city = RolePathCity[0];
                        }
                        else if (_defener.roleInfo.sex == 2)
                        {

                            _city = RolePathCity[1];
                        }

                        if (_defener.roleInfo.type == 1)
                        {
                            _name = RoleType[1] + monber;
                        }
                        else if (_defener.roleInfo.type == 2)
                        {

                            _name = RoleType[0] + monber;
                        }



                        // Defender slots are pos + 9. For example, pos 2 becomes Role[11] and is
                        // later placed at EnemyPos[2].
                        yield return StartCoroutine(LoadInitRole(hit_, hero_.pos + 9, _name, _city, hero_, _defener.roleInfo.type, _defener.roleInfo.sex, _defener.roleInfo.weaponIndex));
                    }
                    else
                    {
                        RoleInfo r = GetRoleInfo(id_);

                        string city_ = _System.pubElemt.GetCity(r.city);

                        yield return StartCoroutine(LoadInitRole(hit_, hero_.pos + 9, r.MoName, city_, hero_, 0, 0, hero_.weaponIndex));
                    }
                }
                break;
            case 2:
            case 6:
                int _NUM = _defener.heros.Length;
                for (int i = 0; i < _NUM; i++)
                {

                    yield return StartCoroutine(LoadInitMonster(hit_, _defener.heros[i]));
                }
                break;
            case 3:
            case 4:
                int NUM = _defener.heros.Length;
                for (int i = 0; i < NUM; i++)
                {

                    yield return StartCoroutine(LoadInitBoss(hit_, _defener.heros[i], _defener.type));
                }
                break;

        }
    }

    /// <summary>
    /// Type 2 reads the background from the duplicate table using InnerCity.ChengID and ChooseID,
    /// and types 3 and 4 use fixed boss scenes. Type 1 and every other type fall back to "Scence0".
    /// </summary>
    IEnumerator InitBattlerScence(int _type)
    {

        string scenceName = string.Empty;
        switch (_type)
        {
            case 1:


                scenceName = "Scence0";
                break;
            case 2:

                // ChooseID is 1-based, hence the - 1 when indexing the list.
                scenceName = _System.dateBase.duplicate[InnerCity.ChengID][InnerCity.ChooseID - 1].background;
                break;
            case 3:

                scenceName = "Boss_bing";
                break;
            case 4:

                scenceName = "Boss_huo";
                break;
            default:

                scenceName = "Scence0";
                break;

        }
        // The load is awaited first, so GetLoadResult can read the result under the same key.
        yield return StartCoroutine(UpdateSystem.Load(Scence + scenceName, true));
        ScenceObj = UpdateSystem.GetLoadResult(Scence + scenceName) as GameObject;
        // On a failed load only an error is logged and no scene is created. InitBattlerInfo still
        // goes on with its remaining steps.
        if (ScenceObj == null)
        {
            Debug.LogError(Scence + scenceName + "is null");
            yield break;
        }
        // Parented here and named "Scence" so AllDeleteObj can find and destroy it.
        GameObject sc = Instantiate(ScenceObj) as GameObject;

        sc.transform.parent = transform;
        sc.transform.localPosition = Vector3.zero;
        sc.transform.localScale = Vector3.one;
        sc.name = "Scence";

        yield break;
    }

    /// <summary>
    /// Per-model battle data: htes over maxhies sets the health bar width, pos is the 0–8 slot
    /// within its side, and an id of 0 marks the main character.
    /// </summary>
    public struct CAppearancesRoleInfo
    {

        public int id;
        public long htes;
        public long maxhies;
        public double fight;
        public int quality;
        public int pos;
        public int level;
        public string weaponIndex;

    }
    /// <summary>
    /// Side-level data for the main character: sex, type, armor and weaponIndex choose its model
    /// and weapon, and the whole struct goes to the battle UI.
    /// </summary>
    public struct RoleBattlerUI
    {

        public string name;
        public int sex;
        public int type;
        public string hearder;
        public int level;
        public int skill;
        public string weaponIndex;
        public string armor;
        public int trinket1;
        public int trinket2;
        public int[] buffIds;
        public string[] buffMsgs;
        public int speed;

    }
    /// <summary>
    /// One side of the battle: type, read for the defender, chooses the scene and the source of the
    /// models; roleInfo describes the main character, and heros lists the models to spawn.
    /// </summary>
    public class CBattlerRoleInfo
    {

        public int type;
        public RoleBattlerUI roleInfo;
        public CAppearancesRoleInfo[] heros;

    }

    /// <summary>
    /// Returns null instead of throwing when the id is not in the role table.
    /// </summary>
    RoleInfo GetRoleInfo(int _id)
    {
        Dictionary<int, RoleInfo> heroInfo = _System.dateBase.roleInfo;
        if (!heroInfo.ContainsKey(_id))
        {

            return null;
        }

        return heroInfo[_id];
    }
    /// <summary>
    /// Passes both sides' roleInfo and the effect text to the battle UI, and always returns true.
    /// </summary>
    public bool InitBattlerUIInfo(RoleBattlerUI role1Info, RoleBattlerUI role2Info, string effectTips)
    {

        UISystemManager.uiManager.battlerUI.SetBattlerRoleInfo(role1Info, role2Info, effectTips);
        return true;

    }
    /// <summary>
    /// Loads the model at path + city + name and switches the SpriteRenderer shader of each direct
    /// child on the loaded object before instantiating it, so the instance gets the change. It then
    /// stores the instance in Role[_pos], sets it up by side and finally awaits weapon setup.
    /// </summary>
    IEnumerator LoadInitRole(Transform _tran, int _pos, string name, string _city, CAppearancesRoleInfo _hero, int typeHero, int sex, string _weaponIndex)
    {

        string loadPath = path + _city + name;
        yield return StartCoroutine(UpdateSystem.Load(loadPath, true));
        GameObject o = UpdateSystem.GetLoadResult(loadPath) as GameObject;
        if (o == null)
        {
            Debug.LogError("path:" + path + "_city" + _city + "name" + name + "is null");
            yield break;
        }
        for (int i = 0; i < o.transform.GetChildCount(); i++)
        {

            Transform tran = o.transform.GetChild(i);


            if (tran.GetComponent<EasyMotion2D.SpriteRenderer>() != null)
            {

                tran.GetComponent<EasyMotion2D.SpriteRenderer>().renderMode.shader = Shader.Find("Easy2D/SoftAdditive");
            }
        }
        Role[_pos] = Instantiate(o) as GameObject;
        UpdateSystem.Unload(loadPath, false);

        Transform play_ = Role[_pos].transform;
        // Slots 0–8 are the attacker side; anything higher goes under Enemy.
        if (_pos <= 8)
        {
            play_.parent = transform.FindChild("Player");
            SetRoleInfo(play_, _hero, _tran, _pos, typeHero, sex, true);
        }
        else
        {
            play_.parent = transform.FindChild("Enemy");
            SetRoleInfo(play_, _hero, _tran, _pos, typeHero, sex, false);
        }

        o = null;
        // Weapon setup runs last and receives the same path the model came from. It needs a
        // WeaponsList component on this object.
        yield return StartCoroutine(GetComponent<WeaponsList>().SetRoleWeapons(play_, _weaponIndex, path + _city + name));
    }
    /// <summary>
    /// Adds collision to the Role child, positions the health bar and frame, fills the
    /// MyBattlerCharantBeHaviour on Role with the hero's data, then places the model by side. The
    /// model must have children named "Role", "Blood" and "Kuang_d".
    /// </summary>
    void SetRoleInfo(Transform play_, CAppearancesRoleInfo _hero, Transform _tran, int _pos, int typeHero, int sex, bool isPlayer)
    {
        CreateCollision(play_.FindChild("Role"));

        Transform role_ = play_.FindChild("Role");
        Transform Blood_ = play_.FindChild("Blood");
        Transform kuang_ = play_.FindChild("Kuang_d");
        kuang_.localPosition = new Vector3(-45f, 220f, 0);
        MyBattlerCharantBeHaviour script = role_.GetComponent<MyBattlerCharantBeHaviour>();

        // The bar width is the current-to-max health ratio. For example, htes 300 of maxhies 1200
        // gives an x scale of 0.25; a maxhies of 0 makes the float division non-finite.
        Blood_.localScale = new Vector3((float)_hero.htes / (float)_hero.maxhies, 1, 1);
        Blood_.localPosition = new Vector3(-45, 200, 0);
        Blood_.GetComponent<EasyMotion2D.SpriteRenderer>().depth = 0;
        kuang_.GetComponent<EasyMotion2D.SpriteRenderer>().depth = 0;

        // Every model gets its own RoleEffect instance. The script receives its Buff component, or
        // null when the prefab can't be loaded.
        script.SetBuffTransform(CreateRoleEffect(play_, _pos));

        script.damageMessage = _tran;
        script.hero = _hero;
        script.sex = sex;
        script.typeHero = typeHero;
        script.curBlood = _hero.htes;
        script.curfight = _hero.fight;
        script.isplayer = isPlayer;
        script.id = _hero.id;
        EasyMotion2D.SpriteRenderer sprite = role_.GetComponent<EasyMotion2D.SpriteRenderer>();
        // Enemies are mirrored with x scale -1 and take position, depth and name from slot - 9, so
        // objects on both sides are named "0" to "8".
        if (_pos >8)
        {

            play_.transform.localPosition = EnemyPos[_pos - 9];
            play_.transform.localScale = new Vector3(-1, 1, 1);
            sprite.depth = _System.pubElemt.GetRoleLater(_pos - 9);
            play_.transform.name = (_pos - 9).ToString();
        }
        else
        {

            play_.transform.localPosition = PlayerPos[_pos];
            play_.transform.localScale = Vector3.one;
            sprite.depth = _System.pubElemt.GetRoleLater(_pos);
            play_.transform.name = _pos.ToString();
        }
        // A fight value of 100 or more calls SetBlue(0) once at spawn; lower values leave it
        // untouched.
        if (_hero.fight >= 100)
        {

            script.SetBlue(0);
        }
    }
    /// <summary>
    /// Like SetRoleInfo, but for a single boss: the bar is wider and taller, the position and
    /// mirrored 1.5 scale are fixed, and isBoss is set. Sex and sprite depth are not changed.
    /// </summary>
    void SetBossInfo(Transform play_, CAppearancesRoleInfo _hero, Transform _tran, int _pos, int typeHero, bool isPlayer)
    {
        CreateCollision(play_.FindChild("Role"));


        Transform role_ = play_.FindChild("Role");
        Transform Blood_ = play_.FindChild("Blood");
        Transform kuang_ = play_.FindChild("Kuang_d");
        kuang_.localPosition = new Vector3(3, 391, 0);
        // Three times the health ratio; for example, htes 500 of maxhies 1000 gives an x scale of
        // 1.5.
        Blood_.localScale = new Vector3((float)_hero.htes / (float)_hero.maxhies * 3, 1.5f, 1);
        Blood_.localPosition = new Vector3(-5.9f, 360, 0);
        MyBattlerCharantBeHaviour script = role_.GetComponent<MyBattlerCharantBeHaviour>();


        script.SetBuffTransform(CreateRoleEffect(play_, _pos));

        script.damageMessage = _tran;
        script.hero = _hero;
        script.typeHero = typeHero;
        script.curBlood = _hero.htes;
        script.curfight = _hero.fight;
        script.isplayer = isPlayer;
        script.id = _hero.id;
        script.isBoss = true;

        EasyMotion2D.SpriteRenderer sprite = role_.GetComponent<EasyMotion2D.SpriteRenderer>();
        // The position doesn't depend on _pos, so every boss is placed at the same point.
        play_.transform.localPosition = new Vector3(510f, -180f, 0f);
        play_.transform.localScale = new Vector3(-1.5f, 1.5f, 1f);
        play_.transform.name = (_pos - 9).ToString();

    }

    /// <summary>
    /// Loads the monster model named by the monster table's mod entry for _hero.id and changes the
    /// child shaders as LoadInitRole does. It then sets the model up through SetRoleInfo as a
    /// non-player in slot pos + 9, with type and sex 0 and no weapon setup.
    /// </summary>
    IEnumerator LoadInitMonster(Transform _tran, CAppearancesRoleInfo _hero)
    {

        // This local hides the path field, so the role path prefix is not applied to monsters.
        string path = _System.dateBase.monster[_hero.id].mod;

        yield return StartCoroutine(UpdateSystem.Load(path, true));
        GameObject o = UpdateSystem.GetLoadResult(path) as GameObject;
        if (o == null)
        {

            Debug.LogError(path + "is null");
            yield break;
        }

        for (int i = 0; i < o.transform.GetChildCount(); i++)
        {


            Transform tran = o.transform.GetChild(i);


            if (tran.GetComponent<EasyMotion2D.SpriteRenderer>() != null)
            {

                tran.GetComponent<EasyMotion2D.SpriteRenderer>().renderMode.shader = Shader.Find("Easy2D/SoftAdditive");
            }
        }
        Role[_hero.pos + 9] = Instantiate(o) as GameObject;

        Role[_hero.pos + 9].transform.parent = transform.FindChild("Enemy");

        SetRoleInfo(Role[_hero.pos + 9].transform, _hero, _tran, _hero.pos + 9, 0, 0, false);

        o = null;

    }

    /// <summary>
    /// Type 3 reads the world boss table and type 4 the army boss table; any other type leaves
    /// bossName empty. Unlike roles and monsters, no shader change is made.
    /// </summary>
    IEnumerator LoadInitBoss(Transform _tran, CAppearancesRoleInfo _hero, int type)
    {
        string bossName = string.Empty;

        switch (type)
        {

            case 3:
                bossName = _System.dateBase.WorldbossInfo[_hero.id].modPath;
                break;
            case 4:
                bossName = _System.dateBase.ArmybossInfo[_hero.id].modPath;
                break;
        }

        yield return StartCoroutine(UpdateSystem.Load(bossName, true));
        GameObject o = UpdateSystem.GetLoadResult(bossName) as GameObject;
        if (o == null)
        {

            Debug.LogError(bossName + "is null");
            yield break;
        }

        Role[_hero.pos + 9] = Instantiate(o) as GameObject;

        Role[_hero.pos + 9].transform.parent = transform.FindChild("Enemy");



        SetBossInfo(Role[_hero.pos + 9].transform, _hero, _tran, _hero.pos + 9, 0, false);

        o = null;
    }
    /// <summary>
    /// Builds an empty holder named "Buff" on layer 12, carrying a Buff component, under _parent,
    /// and puts an instance of the Morale prefab beneath it. _pos is not read.
    /// </summary>
    void CreateBuffBase(Transform _parent, int _pos)
    {

        GameObject buff_ = new GameObject();
        buff_.layer = 12;
        buff_.name = "Buff";
        buff_.transform.parent = _parent;
        buff_.transform.localPosition = Vector3.one;
        buff_.transform.localScale = Vector3.one;

        buff_.AddComponent<Buff>();

        GameObject obj_ = Resources.Load("Buff/public/Morale") as GameObject;

        GameObject buff = Instantiate(obj_.gameObject) as GameObject;

        buff.transform.parent = buff_.transform;

        buff.name = "Morale";


    }
    /// <summary>
    /// Same steps as CreateBuffBase, except the holder itself is also named "Morale".
    /// </summary>
    void CreateMorale(Transform _parent, int _pos)
    {

        GameObject buff_ = new GameObject();
        buff_.layer = 12;
        buff_.name = "Morale";
        buff_.transform.parent = _parent;
        buff_.transform.localPosition = Vector3.one;
        buff_.transform.localScale = Vector3.one;
        buff_.AddComponent<Buff>();
        GameObject obj_ = Resources.Load("Buff/public/Morale") as GameObject;

        GameObject buff = Instantiate(obj_.gameObject) as GameObject;

        buff.transform.parent = buff_.transform;

        buff.name = "Morale";

    }
    /// <summary>
    /// Adds a CollisionComponent of type Effect. Returns quietly on null, which covers a model with
    /// no "Role" child.
    /// </summary>
    void CreateCollision(Transform _play)
    {

        if (_play == null)
        {

            return;
        }
        CollisionComponent colli_ = _play.gameObject.AddComponent<CollisionComponent>();
        colli_.type = CollisionType.Effect;

    }

    /// <summary>
    /// Destroys the scene instance and every child of Player and Enemy, clears ScenceObj and all 18
    /// Role entries, releases UI assets, and always returns true. Unity's Destroy takes effect at
    /// the end of the frame, so the child counts read here stay valid through the loops.
    /// </summary>
    public bool  AllDeleteObj()
    {

        Transform player_ = transform.FindChild("Player");
        Transform Enemy_ = transform.FindChild("Enemy");

        if (transform.FindChild("Scence") != null)
        {

            Destroy(transform.FindChild("Scence").gameObject);
        }
        int pNum = player_.GetChildCount();
        for (int i = 0; i < pNum; i++)
        {

            Destroy(player_.GetChild(i).gameObject);
        }
        int eNum = Enemy_.GetChildCount();
        for (int i = 0; i < eNum; i++)
        {

            Destroy(Enemy_.GetChild(i).gameObject);
        }

        ScenceObj = null;
        for (int i = 0; i < 18; i++)
        {

            Role[i] = null;
        }
        UISystemManager.uiManager.ReleaseAsset();
        return true;
    }
    /// <summary>
    /// Passes each Player and Enemy child to the UI manager's DestroyResources instead of Destroy.
    /// Role, the scene and the clip collections are left as they are.
    /// </summary>
    public bool ClearScenceRole()
    {

        Transform player_ = transform.FindChild("Player");
        Transform Enemy_ = transform.FindChild("Enemy");

        int pNum = player_.GetChildCount();
        int eNum = Enemy_.GetChildCount();
        for (int i = 0; i < pNum; i++)
        {

            UISystemManager.uiManager.DestroyResources(player_.GetChild(i).gameObject);
        }

        for (int i = 0; i < eNum; i++)
        {

            UISystemManager.uiManager.DestroyResources(Enemy_.GetChild(i).gameObject);
        }
        return true;
    }
    /// <summary>
    /// Instantiates the RoleEffect prefab under _parent and mirrors its "Child_itselfBatttleEffect"
    /// child for enemy slots above 8. It disables the animation and renderer on each child so
    /// effects start hidden, which means each child must have both components. Returns null if the
    /// prefab can't be loaded.
    /// </summary>
    Buff CreateRoleEffect(Transform _parent, int _pos)
    {
        GameObject buffbase = Resources.Load("Buff/public/RoleEffect") as GameObject;
        if (buffbase != null)
        {
            GameObject Buf = Instantiate(buffbase.gameObject) as GameObject;
            Buf.transform.parent = _parent;
            Buf.transform.localPosition = Vector3.zero;
            Buf.transform.localScale = Vector3.one;
            Buf.name = "RoleEffect";
            Transform tran = Buf.transform;

            int childNum = tran.GetChildCount();
            for (int i = 0; i < childNum; i++)
            {
                if (_pos > 8 && tran.GetChild(i).name == "Child_itselfBatttleEffect")
                {

                    tran.GetChild(i).localScale = new Vector3(-1f, 1f, 1f);
                }

                tran.GetChild(i).GetComponent<EasyMotion2D.SpriteAnimation>().enabled = false;
                tran.GetChild(i).GetComponent<EasyMotion2D.SpriteRenderer>().enabled = false;

            }

            return Buf.GetComponent<Buff>();
        }

        return null;
    }

    /// <summary>
    /// For every hero on both sides, works out a skill id, then loads from "Buff/" paths the
    /// skill's buff clip, when that buff has a nonzero isBuff, and its modName1 and modName2 effect
    /// clips. It stores them in the two collections below.
    /// </summary>
    IEnumerator LoadBattleBuffAndSkillEffect(CBattlerRoleInfo _attacker, CBattlerRoleInfo _defener)
    {

        int attCount = _attacker.heros.Length;
        for (int i = 0; i < attCount; i++)
        {

            int heroID = _attacker.heros[i].id;
            int skillID = 0;
            // A main character (id 0) uses the fixed skill 47 for type 1 and 46 for any other
            // type.
            if (heroID != 0)
            {

                skillID = _System.dateBase.roleInfo[heroID].skillId;
            }
            else if (_attacker.roleInfo.type == 1)
            {

                skillID = 47;
            }
            else
            {
                skillID = 46;
            }
            int buffID = _System.dateBase.skillInfo[skillID].buffID;

            // A buffID of 0 means the skill has no buff to load.
            if (buffID != 0)
            {

                buffInfo info = _System.dateBase.buffinfo[buffID];

                if (info.isBuff != 0)
                {

                    yield return StartCoroutine(UpdateSystem.Load("Buff/" + info.buffName, true));
                    SpriteAnimationClip clip = UpdateSystem.GetLoadResult("Buff/" + info.buffName) as SpriteAnimationClip;

                    AddSingleBattleBuff(info.ID, clip);

                }

            }
            if (skillID != 0)
            {

                SkillInfo s = _System.dateBase.skillInfo[skillID];

                if (s.modName1 != string.Empty)
                {

                    string loadPath = "Buff/" + s.modName1;

                    yield return StartCoroutine(UpdateSystem.Load(loadPath, true));
                    SpriteAnimationClip clip = UpdateSystem.GetLoadResult(loadPath) as SpriteAnimationClip;
                    if (clip == null)
                    {

                        Debug.Log("Buff/" + s.modName1 + "==is null");
                        // If the modName1 clip is missing, modName2 is also skipped and the loop
                        // moves on to the next attacker hero.
                        continue;
                    }
                    AddSingleBattleSkillEffect(clip);
                }
                if (_System.dateBase.skillInfo[skillID].modName2 != string.Empty)
                {

                    string loadPath = "Buff/" + s.modName2;

                    yield return StartCoroutine(UpdateSystem.Load(loadPath, true));
                    SpriteAnimationClip clip = UpdateSystem.GetLoadResult(loadPath) as SpriteAnimationClip;

                    AddSingleBattleSkillEffect(clip);
                }
            }
        }

        int defCount = _defener.heros.Length;
        for (int i = 0; i < defCount; i++)
        {

            int heroID = _defener.heros[i].id;
            int skillID = 0;
            // Defender skills depend on the side type: player sides resolve as on the attacker
            // side, and monsters use the monster table. Bosses load only their magic clip and keep
            // skillID 0, so no buff or further clips follow for them.
            switch (_defener.type)
            {

                case 1:
                case 5:

                    if (heroID != 0)
                    {

                        skillID = _System.dateBase.roleInfo[heroID].skillId;
                    }
                    else if (_defener.roleInfo.type == 1)
                    {

                        skillID = 47;
                    }
                    else
                    {
                        skillID = 46;
                    }
                    break;
                case 2:
                case 6:

                    skillID = _System.dateBase.monster[heroID].skillID;
                    break;
                case 3:
                    {

                        string loadPath = "Buff/" + _System.dateBase.WorldbossInfo[heroID].magic;

                        yield return StartCoroutine(UpdateSystem.Load(loadPath, true));
                        SpriteAnimationClip clip = UpdateSystem.GetLoadResult(loadPath) as SpriteAnimationClip;


                        AddSingleBattleSkillEffect(clip);

                    }
                    break;
                case 4:
                    {
                        string loadPath = "Buff/" + _System.dateBase.ArmybossInfo[heroID].magic;

                        yield return StartCoroutine(UpdateSystem.Load(loadPath, true));
                        SpriteAnimationClip clip = UpdateSystem.GetLoadResult(loadPath) as SpriteAnimationClip;

                        AddSingleBattleSkillEffect(clip);
                    }
                    break;
            }


            if (skillID != 0)
            {


                int buffID = _System.dateBase.skillInfo[skillID].buffID;

                if (buffID != 0)
                {

                    buffInfo info = _System.dateBase.buffinfo[buffID];

                    if (info.isBuff != 0)
                    {

                        yield return StartCoroutine(UpdateSystem.Load("Buff/" + info.buffName, true));
                        SpriteAnimationClip clip = UpdateSystem.GetLoadResult("Buff/" + info.buffName) as SpriteAnimationClip;

                        AddSingleBattleBuff(info.ID, clip);
                    }
                }

                if (_System.dateBase.skillInfo[skillID].modName1 != string.Empty)
                {

                    string loadPath = "Buff/" + _System.dateBase.skillInfo[skillID].modName1;
                    Debug.Log(loadPath);
                    yield return StartCoroutine(UpdateSystem.Load(loadPath, true));
                    SpriteAnimationClip clip = UpdateSystem.GetLoadResult(loadPath) as SpriteAnimationClip;
                    AddSingleBattleSkillEffect(clip);
                }

                if (_System.dateBase.skillInfo[skillID].modName2 != string.Empty)
                {

                    string loadPath = "Buff/" + _System.dateBase.skillInfo[skillID].modName2;
                    Debug.Log(loadPath);
                    yield return StartCoroutine(UpdateSystem.Load(loadPath, true));
                    SpriteAnimationClip clip = UpdateSystem.GetLoadResult(loadPath) as SpriteAnimationClip;
                    AddSingleBattleSkillEffect(clip);
                }
            }
        }
    }

    /// <summary>
    /// Buff clips keyed by buff id; the first clip stored for an id is kept.
    /// </summary>
    Dictionary<int, SpriteAnimationClip> SingleBattleBuffList = new Dictionary<int, SpriteAnimationClip>();
    /// <summary>
    /// Skill effect clips, each held once; a failed load can add a single null entry.
    /// </summary>
    List<SpriteAnimationClip> SingleBattleSkillEffectList = new List<SpriteAnimationClip>();

    void AddSingleBattleBuff(int buffId, SpriteAnimationClip clip)
    {

        if (SingleBattleBuffList.ContainsKey(buffId))
        {

            return;
        }

        SingleBattleBuffList[buffId] = clip;

    }

    public Dictionary<int, SpriteAnimationClip> GetSingleBattleBuffList()
    {

        return SingleBattleBuffList;
    }

    /// <summary>
    /// Empties both clip collections and releases UI assets.
    /// </summary>
    public void ClearBattleBuff()
    {

        SingleBattleBuffList.Clear();
        SingleBattleSkillEffectList.Clear();
        UISystemManager.uiManager.ReleaseAsset();
    }

    void AddSingleBattleSkillEffect(SpriteAnimationClip clip)
    {

        if (SingleBattleSkillEffectList == null)
        {

            SingleBattleSkillEffectList = new List<SpriteAnimationClip>();
        }
        if (SingleBattleSkillEffectList.Contains(clip))
        {

            return;
        }


        SingleBattleSkillEffectList.Add(clip);
    }

    public List<SpriteAnimationClip> GetSingleBattleSkillEffectList()
    {

        return SingleBattleSkillEffectList;
    }

    /// <summary>
    /// Clears the clip collections first, then the spawned objects, then the network battle info
    /// and any reward data. It always returns true.
    /// </summary>
    public bool ClearAllBattleInfo()
    {

        ClearBattleBuff();

        AllDeleteObj();
        _System.netWorld.ClearBattleInfo();

        if(UISystemManager.uiManager.battleReward !=null)
            UISystemManager.uiManager.battleReward.SetCRewardNull();

        return true;
    }
}
