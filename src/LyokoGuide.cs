/*
 * Manages a unit on a territory map, from creation through movement and combat to its return to a
 * reuse pool. create() either reuses the first instance in listeRecyclable or instantiates a
 * prefab, and determiner() then resets its state, picks its type and camp from its name, parents
 * it under the territory and fades its map sprites in. While verifContinuelleON is set,
 * updateTimers() runs each unit's updateTimer(), which handles falls, PV regain, the movement
 * flag, the speed gauge and proximity lists. devirtualiser() clears the state, removes the unit
 * from liste and pools it, so liste indices, which serve as unit IDs, shift on every removal.
 */
using System;
using UnityEngine;
using System.Collections;
using Pathfinding;
using Pathfinding.RVO;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// A component on the unit prefab. The static lists are shared by all units, and razAll() is what
/// empties them.
/// </summary>
public class LyokoGuide : LyokoElement
{
    /// <summary>
    /// Set in determiner from the name: LyokoGuerrier, Overv or Monstre. The branches test warrior
    /// names first and vehicle names second.
    /// </summary>
    public LgTypes lgType; 
    public string pposition;
    /// <summary>
    /// The territory whose graph is this unit's transform parent. devirtualiser sets it to null, so
    /// it is only meaningful while the unit is in liste.
    /// </summary>
    public Territoire territoire;
    /// <summary>
    /// Recomputed on each updateTimer tick from the distance moved. startMove, stopMove and the
    /// tower transitions also set it directly.
    /// </summary>
    public bool enDeplacement;
    /// <summary>
    /// setObjectif also points AI.target at this element's transform. ordonnerHarcelement assigns
    /// it without touching AI.target.
    /// </summary>
    public LyokoElement objectif;
    public bool entredeux;
    public bool inTransporteur;
    public bool inSkidbladnir;
    public bool unitésEnPlus;
    public bool paralysie;
    public bool ModeDefense;
    public bool attaquerCoeur;
    public bool harcelerLG;
    public bool enChute;
    public Entree toucheEntree;
    public GameObject graph;
    public GameObject Mpoint;
    public GameObject Mcarte;
    public AIPath AI;
    /// <summary>
    /// Disabled while the unit is inside a tower. sortir_tour and devirtualiser turn it back on.
    /// </summary>
    public Collider triggerCollider;
    /// <summary>
    /// Local position from the last tick on which the unit counted as moving. It is not updated on
    /// idle ticks, so small steps add up until they pass 3 units.
    /// </summary>
    public Vector3 previousPosition;
    public RVOController rvoController;
    /// <summary>
    /// True while the instance sits in listeRecyclable. determiner reads it to decide whether to
    /// take the instance out of the pool or record it in listeFMD.
    /// </summary>
    public bool recyclable;
    /// <summary>
    /// Kept between 0 and 100. When the unit has no vehicle, upSuperVitesseValues turns it into the
    /// path speed.
    /// </summary>
    public float superVitesseJauge = 100f;
    public float DEF = 1f;
    public float ATT = 1f;
    /// <summary>
    /// Reset to 1 by terminer_combat and by devirtualiser.
    /// </summary>
    public int blocageATT = 1;
    /// <summary>
    /// Name of the unit targeted by ordonnerHarcelement. devirtualiser clears it.
    /// </summary>
    public string harcelerWhichLG = string.Empty;
    /// <summary>
    /// Static switch, on by default, that lets debugLyokoGuide write to the Unity log.
    /// </summary>
    public static bool debugLyokoGuideV = true;
    /// <summary>
    /// Gates the whole updateTimers pass. razAll turns it off.
    /// </summary>
    public static bool verifContinuelleON = false;
    /// <summary>
    /// Joins every argument with a trailing space and prefixes the unit's nom. ToString is called
    /// on each argument, so no argument may be null.
    /// </summary>
    public void debugLyokoGuide(params object[] rest)
    {
        if (debugLyokoGuideV)
        {
            string res = string.Empty;
            foreach (object o in rest)
            {
                res = res + o.ToString() + " ";
            }
            Debug.Log("--LGuide--" + nom + ":" + res);
        }
    }
    /// <summary>
    /// Unity calls Start before the first frame update, which comes after create() has already run
    /// determiner on a new instance. elementType is therefore not yet set while determiner runs.
    /// </summary>
    void Start()
    {
        
        elementType = ElementTypes.LyokoGuide;
    }
    //variables et méthodes statiques
    public static List<LyokoGuide> liste = new List<LyokoGuide>();
    public static List<LyokoGuide> listeRecyclable = new List<LyokoGuide>();            //liste des LGS "recyclables", son contenu ne sert jamais directement mais sert à savoir si des LGS sont créés à chaque fois ou non.
    /// <summary>
    /// determiner adds each unit that did not come from the pool. In this file only razAll ever
    /// empties it.
    /// </summary>
    public static List<LyokoGuide> listeFMD = new List<LyokoGuide>();//FMD = fausses mort douleurs

    /// <summary>
    /// Clears all three static lists and stops the per-tick pass. The unit GameObjects themselves
    /// are left alone.
    /// </summary>
    public static void razAll()
    {
        liste.Clear();
        listeRecyclable.Clear();
        listeFMD.Clear();
        verifContinuelleON = false;
    }
    /// <summary>
    /// Plain list indexing. An ID that is out of range, such as the 999 that identifierGuide
    /// returns for an unknown name, throws ArgumentOutOfRangeException.
    /// </summary>
    public static LyokoGuide getByID(int ID) { return liste[ID]; }
    /// <summary>
    /// Returns the first unit whose nom matches, or null if none does.
    /// </summary>
    public static LyokoGuide getByName(string SearchedName)
    {
        LyokoGuide result = null;
        foreach (LyokoGuide lg in liste)
            if (lg.nom == SearchedName) { result = lg; break; }
        return result;
    }
    /// <summary>
    /// Create or recreate a LyokoGuide to Main gameObject and place it in Velvet
    /// </summary>
    /// <param name="REF_string">Reference at lyoko life:getter in RefLyokoLife</param>
    /// <param name="CRD_Extract">Secteur in which LyokoGuide is created. Used automatically GetXYZvirt with that you gave if you just gave in parameter a territoireId</param>
    /// <returns></returns>
    public static LyokoGuide create(string REF_string = "", CRDManager CRD_Extract = null, int NBSUIVEURS = 0)
    {
        // This reference lookup is used only to mark the three unique monster kinds as created.
        // determiner looks the reference up again by itself.
        RefLyokoLife refLL = RefLyokoLife.get(REF_string);
        if (refLL.nom == "meduse")
            VarG.meduseFonction.uniqueCree = true;
        else if (refLL.nom == "gardien")
            VarG.gardienFonction.uniqueCree = true;
        else if (refLL.nom == "kolosse")
            VarG.kolosseFonction.uniqueCree = true;
        // Reuse takes priority over instantiation. determiner removes the reused instance from
        // listeRecyclable because its recyclable flag is set.
        if (listeRecyclable.Count >= 1)
        {
            
            LyokoGuide LG = listeRecyclable[0];
            LG.remplacer(REF_string, CRD_Extract,NBSUIVEURS);
            return LG;
        }
        else
        {
            // The prefab comes from Resources and is registered with OptimizationManager. A pooled
            // instance is registered only once, when it is first created.
            GameObject myGO = Instantiate(Resources.Load("Autres/LyokoGuidePrefab")) as GameObject;
            LyokoGuide LG = myGO.GetComponent<LyokoGuide>();
            OptimizationManager.LyokoGuideToOptim(LG);
            LG.determiner(REF_string, CRD_Extract, NBSUIVEURS);
            return LG;
        }
    }
    /// <summary>
    /// Public entry point used for pooled instances. It runs the same full reset as a fresh
    /// creation.
    /// </summary>
    public void remplacer(string REF_string, CRDManager CRD_Extract, int NBSUIVEURS = 0)
    {
        determiner(REF_string, CRD_Extract, NBSUIVEURS);
    }
    /// <summary>
    /// Picks a random point within ±4 of the current local x and z, floors each value and sets y to
    /// 0. Example: with x = 10.3, Random.Range returns a value between 6.3 and 14.3, and flooring
    /// gives a whole number from 6 to 14.
    /// </summary>
    public Vector3 getCrdToVirt()
    {
        float newx = Mathf.Floor(UnityEngine.Random.Range(gameObject.transform.localPosition.x - 4, gameObject.transform.localPosition.x + 4));
        float newz = Mathf.Floor(UnityEngine.Random.Range(gameObject.transform.localPosition.z - 4, gameObject.transform.localPosition.z + 4));
        return new Vector3(newx, 0, newz);
    }
    /// <summary>
    /// Five lists indexed by follower position. determiner fills IDs, PV, AP and defence mode with
    /// one entry per follower, and determiner and devirtualiser clear all five.
    /// </summary>
    public List<int> IDunitésEnPlus = new List<int>();
    public List<int> PVunitésEnPlus = new List<int>();
    public List<int> APunitésEnPlus = new List<int>();
    public List<bool> ModeDEFunitésEnPlus = new List<bool>();
    public List<bool> blocageATTunitésEnPlus = new List<bool>();
    /// <summary>
    /// Set by polymorpher. verifApparence uses it to pick the card sprite for clone_polymorphe, and
    /// devirtualiser clears it.
    /// </summary>
    public string polymorphisme = string.Empty;
    /// <summary>
    /// Resets every runtime field for a new identity. The steps are ordered: name and type come
    /// before placement, and followers and polymorphism come before verifApparence.
    /// </summary>
    private void determiner(string REF_string, CRDManager CRD_Extract, int nbSuiveurs = 0)
    {
        // A pooled unit may still be running its fade-out. This string form of StopCoroutine only
        // stops coroutines started by name, which is how this class starts them.
        StopCoroutine("CoroutineAnimDisparition");

        // Leaves the pool when reused; otherwise the unit is recorded as a fresh creation.
        if (recyclable) { recyclable = false; listeRecyclable.Remove(this); }
        else listeFMD.Add(this);

        // While this flag is set, atColision ignores the unit. It is cleared just before the
        // fade-in starts.
        enCreationDestruction = true;
        enDeplacement = false;
        // Each new unit starts with a full gauge, and its speed and proximity timers are
        // restarted.
        set_superVitesse(100); T_SuperVitesse.Start();
        listeEntitiesProx.Clear();
        T_proximity.Start();

        graph = gameObject;
        RefLyokoLife refLL = RefLyokoLife.get(REF_string);
        nom = refLL.nom; nomTraduit = refLL.nomTraduit;
        // The name decides the type. A warrior also moves from the scan list to the virtualised
        // list, and the transition cells are refreshed.
        if (LyokoGuerrier.isLyokoGuerrier(nom))
        {
            lgType = LgTypes.LyokoGuerrier;
            camp = 1;
            VarG.virtliste.Add(nom);
            VarG.scannliste.Remove(nom);
            ActionsF.transition.updateCasesNoms();
        }
        else if (Overvehicule.isOvervehicule(nom))
        {
            lgType = LgTypes.Overv;
            camp = 1;
            vehiculeID = returnVehiculeID(this);
        }
        else if (nom == "clone_aelita")
        {
            lgType = LgTypes.LyokoGuerrier;
            camp = 3;
        }
        else
        {
            lgType = LgTypes.Monstre;
            camp = 0;
        }

        // Appended at the end, so this unit's ID is the previous count of liste.
        liste.Add(this);
        AI.speed = refLL.vitesse;

        // CRD_Extract is dereferenced here and gives both the territory and the spawn point, so
        // callers must pass one.
        territoire = CRD_Extract.getTerritoire();
        graph.transform.parent = territoire.graph.transform;
        graph.layer = territoire.graph.layer;
        // The unit is placed 5 units above the computed point. rvoController.gravity is only
        // turned on when the fade-in ends, so the unit hangs there until then.
        graph.transform.localPosition = CRD_Extract.getXYZvirt() + new Vector3(0, 5, 0);
        previousPosition = graph.transform.localPosition;

        vehiculeID = 0;
        graph.SetActive(true);
        // polymorpher must run before verifApparence so that polymorphisme is already set when the
        // sprite is chosen.
        if (nom == "clone_polymorphe")
            polymorpher("aelita");
        PV = 100;
        AP = 8;
        // Both values come from the reference entry for the name that was just assigned.
        DEF = RefLyokoLife.get(nom).defense; ATT = RefLyokoLife.get(nom).attaque;
        IDunitésEnPlus.Clear(); PVunitésEnPlus.Clear(); APunitésEnPlus.Clear(); ModeDEFunitésEnPlus.Clear(); blocageATTunitésEnPlus.Clear();
        unitésEnPlus = false;
        // For each follower the shared counter is first incremented, and the ID is the counter
        // plus one. Example: with the counter at 10 and two followers, the IDs are 12 and 13 and
        // the counter ends at 12; the next line then raises it to 12 + 2 + 1 = 15.
        for (int i = 0; i < nbSuiveurs; i++)
        {
            PVunitésEnPlus.Add(100); APunitésEnPlus.Add(8);
            VarG.IDuniqueSuiveur++;
            IDunitésEnPlus.Add(VarG.IDuniqueSuiveur + 1); ModeDEFunitésEnPlus.Add(false);
            unitésEnPlus = true;
        }
        // Also runs with no followers, in which case the counter grows by exactly 1.
        VarG.IDuniqueSuiveur = VarG.IDuniqueSuiveur + IDunitésEnPlus.Count + 1;

        // Needs nom, camp, polymorphisme and the follower PV list, all of which are set above.
        verifApparence();

        verifVisibilité();
        // hasComCarte also refreshes numero_Ca, so this call updates the card index as well as
        // logging.
        if (hasComCarte())
        {
            debugLyokoGuide("a déjà une carte com");
        }
        name = "lyokoGuide_" + nom;
        // Cleared before the fade-in, so collision handling starts as soon as the unit is set up.
        enCreationDestruction = false;
        StartCoroutine("CoroutineAnimApparition");
    }
    /// <summary>
    /// Runs 13 steps of 0.09 s each, about 1.17 s in total. The first 12 steps use a random alpha
    /// between 0.1 and 0.9 to make the point, card and line flicker, and the last step sets alpha
    /// to 1. Gravity is enabled only after that.
    /// </summary>
    public IEnumerator CoroutineAnimApparition()
    {
        Color colorPoint = Mpoint.GetComponent<SpriteRenderer>().color;
        Color colorCarte = Mcarte.GetComponent<SpriteRenderer>().color;
        Color colorLine = GetComponent<LineRenderer>().material.GetColor("_Color");
        float newAlpha = 0;
        for (int i = 0; i <= 12; i++)
        {
            if (i == 12) newAlpha = 1.0f;
            else newAlpha = UnityEngine.Random.Range(0.1f, 0.9f);
            colorPoint.a = newAlpha;
            colorCarte.a = newAlpha;
            colorLine.a = newAlpha;
            Mpoint.GetComponent<SpriteRenderer>().color = colorPoint;
            Mcarte.GetComponent<SpriteRenderer>().color = colorCarte;
            GetComponent<LineRenderer>().material.SetColor("_Color", colorLine);
            yield return new WaitForSeconds(0.09f);
        }
        
        StopCoroutine("CoroutineAnimApparition");
        rvoController.gravity = true;
    }
    /// <summary>
    /// Inside a tower the sprites are already faded out, so the unit is just deactivated. A falling
    /// unit is hidden at the origin at once. Otherwise the unit flickers for 13 steps and ends at
    /// alpha 0 before being moved to the origin and deactivated.
    /// </summary>
    public IEnumerator CoroutineAnimDisparition()
    {
        if (!INtour)
        {
            Color colorPoint = Mpoint.GetComponent<SpriteRenderer>().color;
            Color colorCarte = Mcarte.GetComponent<SpriteRenderer>().color;
            Color colorLine = GetComponent<LineRenderer>().material.GetColor("_Color");
            if (enChute)
            {
                gameObject.transform.localPosition = new Vector3(0, 0, 0);
                gameObject.SetActive(false);
            }
            else
            {
                float newAlpha = 0;
                for (int i = 0; i <= 12; i++)
                {
                    if (i == 12) newAlpha = 0.0f;
                    else newAlpha = UnityEngine.Random.Range(0.1f, 0.7f);
                    colorPoint.a = newAlpha;
                    colorCarte.a = newAlpha;
                    colorLine.a = newAlpha;
                    Mpoint.GetComponent<SpriteRenderer>().color = colorPoint;
                    Mcarte.GetComponent<SpriteRenderer>().color = colorCarte;
                    GetComponent<LineRenderer>().material.SetColor("_Color", colorLine);
                    yield return new WaitForSeconds(0.09f);
                }
                gameObject.transform.localPosition = new Vector3(0, 0, 0);
                gameObject.SetActive(false);
            }
        }
        else gameObject.SetActive(false);
        StopCoroutine("CoroutineAnimDisparition");
        rvoController.gravity = false;
    }
    #region combatPossible
    //teste si LyokoGuide attend un combat
    public bool attendsCombat()
    {
        if (en_combatEnAttente && !en_combatEnCours)
        {
            return true;
        }
        else return false;
    }
    /// <summary>
    /// Returns true only while a combat is running and either another unit is the attacker or the
    /// end-of-turn phase is active. Both outcomes are logged on every call.
    /// </summary>
    public bool attendsTour()
    {
        if (en_combatEnCours)//si le combat a commencé
        {
            if (GameScene.gCombat.lgAttaquant != this || GameScene.gCombat.finDeTourActive)//si ce n'est pas le tour de ce lyokoguide
            {
                debugLyokoGuide(nom + "attend son tour"); return true;//attends son tour
            }
        }
        debugLyokoGuide(nom + "c'est son tour"); return false;
    }
    #endregion
    #region timer&conséquences
    /// <summary>
    /// Runs each active unit's tick only while verifContinuelleON is set.
    /// </summary>
    public static void updateTimers()
    {
        if (verifContinuelleON)
        {
            // Walks by index rather than with foreach, because a tick can devirtualise the current
            // unit and remove it from liste while the loop is running.
            for (int i = 0; i < liste.Count; i++)
            {
                LyokoGuide lg = liste[i];
                lg.updateTimer();
                // A unit devirtualised during its tick leaves liste; the next one then stands at i.
                if (i < liste.Count && liste[i] != lg) i--;
            }
        }
    }
    /// <summary>
    /// Ticks one unit. Steps run in order: fall timer, PV regain, fall detection, fall into the
    /// void, movement flag, speed gauge, then proximity scans.
    /// </summary>
    public void updateTimer()
    {
        //chute libre
        if (T_chute.incrementReach()) //quand le timer arrive à sa fin
            chuteTiming();
        //regainPV
        if (T_regainPV.incrementReach() && VarG.difficultyLEVEL != VarG.DIFFICULTY_LEVEL.LEVEL2)
            if (VarG.difficultyLEVEL == VarG.DIFFICULTY_LEVEL.LEVEL1)
            {
                // Regain needs T_regainPV, which entrer_tourEnd starts and sortir_tour stops.
                // LEVEL1 regains up to 100, LEVEL2 never regains, and any other level regains up
                // to 50. Example at LEVEL1: PV 97 plus 5 gives 102, which is clamped to 100.
                if (PV < 100)
                {
                    PV = PV + 5;
                    if (hasComCarte())
                        ActionsComCarte.getByID(numero_Ca).AnimregainPV();
                    if (PV > 100) PV = 100;
                }
            }
            else
            {
                // The lower cap applies to any level other than the two named ones.
                if (PV < 50)
                {
                    PV = PV + 5;
                    if (hasComCarte())
                        ActionsComCarte.getByID(numero_Ca).AnimregainPV();
                    if (PV > 50) PV = 50;
                }
            }

        //si le GL est haut on confirme sa chute (pourquoi cette distance?)
        if (rvoController.distanceSol > 5 && rvoController.gravity)
            confirmerChute();
        else annulerChute();

        //dévirtualisation automatique dans le vide
        if (T_chute.IsRunning())
        {
            // A unit more than 200 below its territory's origin while the fall timer runs counts
            // as lost.
            if (this.transform.localPosition.y < -200)
            {
                rvoController.gravity = false; //on empeche cette methode de s'appeller une seconde fois, et on relance pas la chute libre 
                Debug.Log("lyokoGuide > dévirtualisation par Chute" + this.graph.gameObject.layer);
                // The fall effect is spawned on this unit's layer before the state is wiped.
                // Warriors then go through devirtR, and everything else is devirtualised and
                // leaves liste.
                ChuteFX.create(this.transform.localPosition, territoire, graph.gameObject.layer);
                if (lgType == LgTypes.LyokoGuerrier)
                    devirtR(true);
                else devirtualiser();
            }
        }
        else if (!transitionTour)
        {
            // While a tower tween runs, the flag is left as set by the transition. Example: a unit
            // that moves 1 unit per tick stays not moving for three ticks, then counts as moving
            // on the fourth tick at a distance of 4, and the reference point is reset.
            if (AI.TargetReached || AI.target == null || Vector3.Distance(graph.transform.localPosition, previousPosition) <= 3)
                enDeplacement = false;
            else
            {
                enDeplacement = true;
                previousPosition = graph.transform.localPosition;
            }
        }
        // Only warriors update their speed and gauge on this timer.
        if (lgType == LgTypes.LyokoGuerrier && T_SuperVitesse.incrementReach())
            this.upSuperVitesseValues();
        //test de proximité vis à vis d'une entité
        if (T_proximity.incrementReach())
        {
            // Tests every tower of the current territory against a radius of 25 in world space.
            // When several towers are in range, the last one in the list wins. Leaving range
            // clears the stored tower only if it is the one being left, and -99 marks that no
            // tower is near.
            foreach (Tour T in territoire.listeTours)
            {
                if (Vector3.Distance(transform.position, T.transform.position) < 25)
                {
                    proximité_tour_entrable = true;
                    id_UNIV_tourEntrable = T.ID_universel;
                }
                else if (id_UNIV_tourEntrable == T.ID_universel)
                {
                    proximité_tour_entrable = false;
                    id_UNIV_tourEntrable = -99;
                }
            }
            // Keeps units on the same territory within 10 world units. Remove followed by Add
            // avoids duplicates and moves the entry to the end. The unit itself is at distance 0
            // and is included, which GetAllLgProx filters out.
            for (int i = 0; i < liste.Count; i++)
                if (liste[i].territoire == this.territoire && Vector3.Distance(this.transform.position, liste[i].transform.position) < 10)
                {
                    listeEntitiesProx.Remove(liste[i]);
                    listeEntitiesProx.Add(liste[i]);
                }
                else listeEntitiesProx.Remove(liste[i]);
        }
    }
    public float getSuperVitesseJauge() { return superVitesseJauge; }
    /// <summary>
    /// Clamps only the lower end. Values above 100 are kept as given.
    /// </summary>
    public void set_superVitesse(float a) { superVitesseJauge = a; if (superVitesseJauge <= 0) superVitesseJauge = 0; }
    /// <summary>
    /// est lancer par chaque fois que T_superVitesseV a fini de compter et donne les valeurs de base à la vitesse de chaque lg et leur consomation de la superVitesseJauge.
    /// </summary>
    public void upSuperVitesseValues()
    {
        if (hasVehicule())
        {
            AI.speed = RefLyokoLife.get(returnNomVehicule()).vitesse;
            AI.turningSpeed = RefLyokoLife.get(returnNomVehicule()).vitesse;
            if (superVitesseJauge < 100)
            {
                if (INtour) superVitesseJauge = superVitesseJauge + 5;
                else superVitesseJauge = superVitesseJauge + 1;
                if (superVitesseJauge > 100)
                    superVitesseJauge = 100;
            }
        }
        else
        {
            // The speed is computed from the gauge before this tick changes it, so it follows the
            // gauge one tick behind.
            AI.speed = superVitesseJauge * 0.07f + 7; AI.turningSpeed = superVitesseJauge * 0.07f + 7;
            if (enDeplacement)
            {
                if (superVitesseJauge > 0)
                    superVitesseJauge = superVitesseJauge - 3;
                if (superVitesseJauge < 0)
                    superVitesseJauge = 0;
            }
            else
            {
                if (superVitesseJauge < 100)
                {
                    if (INtour) superVitesseJauge = superVitesseJauge + 3;
                    else superVitesseJauge = superVitesseJauge + 1;
                    if (superVitesseJauge > 100)
                        superVitesseJauge = 100;
                }
            }
        }
    }

    #endregion
    #region atDes

    #region atColision
    /// <summary>
    /// Read through the isAt* accessors. correspondancePassagerConducteur copies them to a
    /// passenger.
    /// </summary>
    bool ATclef = false, ATskid = false, AT_interfaceCarthage = false, INlimite = false;
    public bool isAtSkid()
    {
        return ATskid;
    }
    public bool isAt_interfaceCarthage()
    {
        return AT_interfaceCarthage;
    }
    public bool isAtClef()
    {
        return ATclef;
    }
    public bool isAtLimite() { return INlimite; }
    #endregion
    #region CHANGER TERRITOIRE-POLYMORPHISME
    /// <summary>
    /// Needs id_UNIV_tourEntrable to name a real tower. The tunnel path only reassigns territoire.
    /// The tower path also reparents the unit and places it on the passage tower. If the map camera
    /// follows this unit, camp 1 units are recentred on their name's location and other units stop
    /// the centring.
    /// </summary>
    public void changer_territoire(bool utiliseTunnel = false)
    {
        Tour TOURorigine = Tour.getByID(id_UNIV_tourEntrable);
        debugLyokoGuide("tourOrigine" + TOURorigine.ID_universel);
        debugLyokoGuide("changementTerritoirepart1");
        if (utiliseTunnel == true)//si au niveau de l'interface carthage
        {
            debugLyokoGuide("tunnelChoixChangementTerritoire", ActionsF.carthageElementZoom.tunnelChoix.Nom);
            territoire = ActionsF.carthageElementZoom.tunnelChoix;
        }
        else //si dans la tour
        {
            territoire = Territoire.getByName(TOURorigine.getPassageNom());
            graph.transform.parent = this.territoire.graph.transform;
            graph.layer = this.territoire.graph.layer;
            graph.transform.localPosition = TOURorigine.getPassage().transform.localPosition;
            previousPosition = graph.transform.localPosition;
        }
        debugLyokoGuide("tourVisee" + TOURorigine.getPassage().ID_universel);
        debugLyokoGuide("changementTerritoirepart2");

        debugLyokoGuide("changementTerritoirepart3");
        if (ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget == transform)
        {
            if (camp == 1)
                ActionsF.carteVirtuelle.locstart(CRDManager.c(nom), false);
            else
                ActionsF.carteVirtuelle.stopCentrage();
        }
    }
    /// <summary>
    /// Stores the form. During a combat it also updates the card face of every combat entry named
    /// clone_polymorphe, not only the entry for this unit.
    /// </summary>
    public void polymorpher(string nomPolymorphat)
    {
        polymorphisme = nomPolymorphat;
        if (en_combatEnCours)
        {
            for (int i = 0; i < GameScene.gCombat.listelyokoguides.Count; i++)
            {
                if (GameScene.gCombat.GetGuideByID(i).nom == "clone_polymorphe")
                {
                    GameScene.gCombat.GetCCgraphByID(i).carteface.polymorpher(nomPolymorphat);
                }
            }
        }
    }
    #endregion

    //activer clef
    public void activerClef()
    {
        if (isAtClef())
        {
        }
    }

    // devir
    public int getPVtotal()
    {
        int resultat = PV;
        foreach (int PVsuiveur in PVunitésEnPlus)
            resultat = resultat + PVsuiveur;
        return resultat;
    }



    #region timer
    /// <summary>
    /// Set while determiner or devirtualiser is working on the unit. atColision skips the unit
    /// during that time.
    /// </summary>
    public bool enCreationDestruction = true;
    //timer T_AttaquerTour
    public MainTimer T_AttaquerTour = new MainTimer(200);
    //timer T_Harcelement
    public MainTimer T_Harcelement = new MainTimer(150);
    //timers chute
    public MainTimer T_chute = new MainTimer(30);
    public MainTimer T_SuperVitesse = new MainTimer(0);

    //"divers" timers
    //Regain PV automatique
    public MainTimer T_regainPV = new MainTimer(5);
    public MainTimer T_proximity = new MainTimer(2);
    #endregion
    #region atColision
    /// <summary>
    /// Runs only for a live, named unit with PV that is not falling, being built or torn down, or
    /// carried. Carthage walls are checked when TrapsGuides.init is set, and labyrinth walls only
    /// while the labyrinth is closed.
    /// </summary>
    public void atColision()//gestion des collisions de mur,des trappes de la derniere cours de carthage
    {
        if (!verif_Devirt() && nom != string.Empty && PV > 0 && !T_chute.IsRunning() && !enCreationDestruction && !inTransporteur && !inSkidbladnir) //si non devirtualiser
        {
            if (territoire == VarG.carthage && TrapsGuides.init)
            {
                foreach (MurSalle mur in MurSalle.liste)//pour tous les murs qui ont au moins une collision
                    if (testHitMur(mur.gameObject.GetComponent<Collider>()))
                    {
                        devirtR(false);
                        break;
                    }
                if (!TrapsGuides.labyrintheOuvert && !devirtR_Started)
                    foreach (HitLabyrinthe HL in HitLabyrinthe.liste)//on test si on est pas en collision avec le mur du labyrinthe
                        if (testHitMur(HL.gameObject.GetComponent<Collider>()))
                        {
                            devirtR(false);
                            break;
                        }
            }
            // Checked again because devirtR sets devirtR_Started, which makes verif_Devirt true
            // after a wall hit.
            if (!verif_Devirt())
            {
                // Camps 1 and 3 are the non-monster units. The driver and passenger sync runs only
                // when the unit is not paralysed, is not itself a vehicle, and has no
                // devirtualisation under way.
                if (camp == 1 || camp == 3)//pour les LG qui sont des LG et pas des monstres
                {
                    if (!paralysie)//si pas en parapluie
                        if (!isVehicule())
                            if (!devirtR_Started)
                            {
                                // les quelques manipulations suivante concerne le déplacement du LG et l'affichage des miniCartes
                                passagerUpdatePosition();//actualise aussi l'apperance
                                vehiculeConduitUpdatePosition();
                            }
                }
            }
        }
    }
    #endregion
    #region separationLyokoGuide
    /// <summary>
    /// Returns true when the unit has no followers. Otherwise it returns true only if the number of
    /// followers at or below 0 equals the number of follower IDs.
    /// </summary>
    public bool areSuiveursMorts()
    {
        int nbSuiveurMort = 0;
        bool resultat = false;
        if (unitésEnPlus)
        {
            for (int i = 0; i < PVunitésEnPlus.Count; i++)
            {
                // recevoirDegats can push followers below 0; those count as dead too.
                if (PVunitésEnPlus[i] <= 0)
                    nbSuiveurMort++;
            }
            if (nbSuiveurMort == IDunitésEnPlus.Count)
                resultat = true;
        }
        else resultat = true;
        return resultat;
    }
    /// <summary>
    /// Applies the same damage to the unit and to each of the first three followers that still has
    /// PV above 0; followers past index 2 are not hit. Example: PV 30 with followers at 100 and 10,
    /// damage 20, gives PV 10 and followers at 80 and -10.
    /// </summary>
    public void recevoirDegats(int tauxDegats)
    {
        if (PV > 0)
        {
            PV = PV - tauxDegats;
            if (PVunitésEnPlus.Count > 0 && PVunitésEnPlus[0] > 0)
                PVunitésEnPlus[0] = PVunitésEnPlus[0] - tauxDegats;
            if (PVunitésEnPlus.Count > 1 && PVunitésEnPlus[1] > 0)
                PVunitésEnPlus[1] = PVunitésEnPlus[1] - tauxDegats;
            if (PVunitésEnPlus.Count > 2 && PVunitésEnPlus[2] > 0)
                PVunitésEnPlus[2] = PVunitésEnPlus[2] - tauxDegats;
            // PV is floored at 0. Vehicles are never removed here. Warriors go through devirtR,
            // and monsters are devirtualised only once every follower is dead.
            if (PV <= 0)
            {
                PV = 0;
                if (!isVehicule())
                    if (lgType == LgTypes.LyokoGuerrier)
                        devirtR(false);
                    else if (areSuiveursMorts())
                        devirtualiser();
            }
            // After devirtualiser, nom is empty, hasComCarte is false and no animation plays.
            if (hasComCarte())
                ActionsComCarte.getByID(numero_Ca).AnimpertePV();
        }
        else PV = 0;
    }
    /// <summary>
    /// Switching it on stops the unit, and caps PV at 50 for a warrior held by the gardien power.
    /// Switching it off only clears the flag; movement has to be restarted separately.
    /// </summary>
    public void paralyser(bool onOFF)
    {
        paralysie = onOFF;
        if (paralysie)
        {
            if (lgType == LgTypes.LyokoGuerrier && VarG.gardienFonction.utilisePouvoir && VarG.gardienFonction.LGunderControl == LyokoGuerrier.getByName(nom))
                if (PV > 50)
                    PV = 50;
            stopMove();
        }
    }
    #endregion
    #region utilisation de vehicule
    #region parametres
    /// <summary>
    /// Zero means no vehicle. returnVehiculeID gives 1 to 3 for the three vehicle names. The value
    /// also indexes VarG.vehiculesNames.
    /// </summary>
    public int vehiculeID = 0;
    #endregion
    #region hasXX
    #endregion
    #region sequence
    public bool vehiculePossible(string nomVehicule)
    {
        bool resultat = false;
        return resultat;
    }
    public void supprimer_vehicule() { }
    public void quitter_vehicule(bool fixVouteCeleste = false) { }
    public void changerPassagerEnConducteur()
    {
        verifApparence();
    }
    public void changer_vehicule() { }
    #endregion
    #endregion
    #region chute
    /// <summary>
    /// Does nothing unless a fall was confirmed. updateTimer calls it on every tick where the unit
    /// is near the ground.
    /// </summary>
    public void annulerChute()//
    {
        if (enChute)
        { T_chute.Stop(); enChute = false; }
    }
    /// <summary>
    /// updateTimer calls this on every tick while the unit is high up, and the enChute guard keeps
    /// the timer and countdown from restarting each time.
    /// </summary>
    public void confirmerChute()
    {
        if (!enChute)
        {
            stopMove();
            enChute = true; enDeplacement = false;
            debugLyokoGuide(nom, "est en chute libre");
            secondeAvChute = 20; milisecondeAvChute = 60;
            T_chute.Start();
        }
    }
    /// <summary>
    /// Countdown values set when a fall is confirmed and zeroed by chuteRaz.
    /// </summary>
    public int secondeAvChute = 0; public int milisecondeAvChute = 0;
    public void chuteTiming()
    {
    }
    public void chuteRaz()
    {
        T_chute.Stop();
        secondeAvChute = 0; milisecondeAvChute = 0;
    }
    #endregion
    #region passager
    public bool isConducteur()
    {
        return false;
    }
    public bool isPassager()
    {
        return false;
    }
    #endregion
    #region passager/vehicule
    /// <summary>
    /// Returns ActionsF.overbike. hasPassager, isMonter and the passenger sync read its user list,
    /// where index 1 is taken as the passenger.
    /// </summary>
    public ActionsOvervehicule getUsedVehicule()
    {
        return ActionsF.overbike;
    }
    /// <summary>
    /// Refers to a vehicle this unit uses. isVehicule, by contrast, tests whether the unit itself
    /// is one.
    /// </summary>
    public bool hasVehicule()
    {
        if (vehiculeID != 0)
            return true;
        else return false;
    }
    public bool isVehicule()
    {
        return Overvehicule.isOvervehicule(nom);
    }


    public void deleteGraph_vehicule()
    { }
       /// <summary>
       /// quand on joue devirtR sur un cavalier il ne trouve pas quel véhicule utilise le cavalier donc on utilisera cette function
       /// </summary>
       /// <returns></returns>
    public string identifier_VehiculeMontable_Nom()
    {
        return string.Empty;
    }
    /// <summary>
    /// Indexes VarG.vehiculesNames by vehiculeID, so the ID must lie within that array.
    /// </summary>
    public string returnNomVehicule()
    {
        return VarG.vehiculesNames[vehiculeID];
    }
    public bool hasMoreThan2Passager()
    {
        return false;
    }
    /// <summary>
    /// True when the used vehicle has more than one user.
    /// </summary>
    public bool hasPassager()
    {
        if (getUsedVehicule().utilisateurListe.Count > 1)
            return true;
        else return false;
    }
    public bool isMonter()
    {
        return getUsedVehicule().conducteurExistant();
    }
    /// <summary>
    /// Matches exact, case-sensitive names. Any other name gives 0, meaning no vehicle.
    /// </summary>
    public static int returnVehiculeID(LyokoGuide lg)
    {
        if (lg.nom == "Overbike") return 1;
        if (lg.nom == "Overboard") return 2;
        if (lg.nom == "Overwing") return 3;
        return 0;
    }
    /// <summary>
    /// Copies position, tower and location flags from the driver to the passenger. The passenger is
    /// found by name through LyokoGuerrier, and its getGuideID result is used as an index into
    /// liste.
    /// </summary>
    public void correspondancePassagerConducteur()
    {
        if (isConducteur() && hasPassager())
        {
            LyokoGuerrier lgPassager = LyokoGuerrier.getByName(getUsedVehicule().utilisateurListe[1]);
            int idPassager = lgPassager.getGuideID();
            getByID(idPassager).pposition = pposition;
            getByID(idPassager).objectif = objectif;
            getByID(idPassager).idtower = idtower;
            getByID(idPassager).territoire = territoire;
            getByID(idPassager).enDeplacement = enDeplacement; getByID(idPassager).proximité_tour_entrable = proximité_tour_entrable;
            getByID(idPassager).INtour = INtour;
            getByID(idPassager).INlimite = INlimite;
            getByID(idPassager).ATclef = ATclef; getByID(idPassager).ATskid = ATskid; getByID(idPassager).AT_interfaceCarthage = AT_interfaceCarthage;
            getByID(idPassager).id_UNIV_tourEntrable = id_UNIV_tourEntrable;
        }
    }
    #endregion
    #region combat
    /// <summary>
    /// The attribute applies to both fields in the declaration. en_combatEnCours is not set
    /// anywhere in this file.
    /// </summary>
    [HideInInspector]
    public bool en_combatEnAttente, en_combatEnCours;
    /// <summary>
    /// Stops the unit and marks it as waiting, which is the state attendsCombat tests for.
    /// </summary>
    public void engager_combat()
    {
        stopMove();
        en_combatEnAttente = true;
        if (hasComCarte())
        {
        }
    }
    /// <summary>
    /// Acts only if a combat flag is set. It resets both combat flags, defence mode and blocageATT,
    /// and switches the com card out of combat mode.
    /// </summary>
    public void terminer_combat()
    {
        if (en_combatEnAttente || en_combatEnCours)
        {
            debugLyokoGuide(nom + " a fini son combat");
            en_combatEnAttente = false; en_combatEnCours = false;
            ModeDefense = false; blocageATT = 1;
            if (hasComCarte())
            {
                ActionsComCarte.getByID(numero_Ca).modeCombat(false);
            }
        }
    }
    public void shutdown()
    {
        terminer_combat(); en_combatEnAttente = false;
    }
    #endregion
    #region Devirtualisation/Deplacement
    #region devir
    /// <summary>
    /// Once set, verif_Devirt returns true, which stops atColision and the labyrinth check.
    /// devirtualiser clears it at the end.
    /// </summary>
    public bool devirtR_Started = false;
    /// <summary>
    /// Always stops the fall timer and sets the flag. A fall in mission mode ends the game. Outside
    /// mission mode the loss is reported, the name is added to the lost list, and a warrior is
    /// flagged through setInDevirt.
    /// </summary>
    public void devirtR(bool fromChute = false)
    {
        T_chute.Stop(); devirtR_Started = true;      debugLyokoGuide("DevirtR");

        if (fromChute)
        {
            if (VarG.ModeMission)
                GameScene.gameOver(MSG.getWord("lgPerdu"), true);
            else
            {
                ActionsAnomalie.executionMultiple("lgPerdu");
                MSG.aff("lgPerdu");
                VarG.perdusliste.Add(nom);
                if (devirtR_Started && lgType == LgTypes.LyokoGuerrier)
                    LyokoGuerrier.getByName(nom).setInDevirt(false, false, false, false);
            }
        }
    }
    /// <summary>
    /// sortir_tour saves the tower ID here, and sortir_tourEnd writes it back to
    /// id_UNIV_tourEntrable. Proximity scans that run during the one-second exit tween therefore
    /// cannot leave a different value behind.
    /// </summary>
    public int saveIDtourTemp;
    /// <summary>
    /// Takes the unit apart in a fixed order: timers stop, the fade starts, and then the card,
    /// power and vehicle cleanup runs while nom is still set. Only after that are the fields wiped
    /// and the unit moved from liste into the pool.
    /// </summary>
    public void devirtualiser()
    {
        enCreationDestruction = true;
        T_SuperVitesse.Stop(); T_regainPV.Stop(); T_proximity.Stop();
        listeEntitiesProx.Clear();
        // The fade runs over later frames while the fields below are cleared at once. If the unit
        // is reused in the meantime, determiner stops it by name.
        StartCoroutine("CoroutineAnimDisparition");

        debugLyokoGuide("devirtualisation " + nom);
        chuteRaz(); set_superVitesse(100);
        ActionsF.carteVirtuelle.stopCentrageFor(gameObject);
        if (hasComCarte())
        {
            // ActionsComCarte.identifier needs nom, so the card must be closed before nom is
            // cleared below.
            int numCom = ActionsComCarte.identifier(nom);
            ActionsComCarte.getByID(numCom).fermer();
        }
        else
        {
            Debug.Log(nom + " has no com card to close");
        }
        // Compares the controlled warrior with a lookup by this unit's name. That lookup depends
        // on nom not yet being cleared.
        if (VarG.meduseFonction.LGunderControl != null)
        {
            if (VarG.meduseFonction.LGunderControl == LyokoGuerrier.getByName(nom))
                VarG.meduseFonction.RAZ(false);
        }
        //cette petite manip qui sert a supprimer les vehicules lors d'une dévirtualisation
        if (isVehicule())
        { }
        else if (hasVehicule())
        { quitter_vehicule(false); }

        //cette petite manip sert a changer les parametres si le lg utilise un pouvoir quand il faut le devirtualiser
        if (nom == "meduse")
            VarG.meduseFonction.RAZ(false);
        else if (nom == "gardien")
            VarG.gardienFonction.RAZ(false);
        else if (nom == "kolosse")
            VarG.kolosseFonction.RAZ(false);
        else if (nom == "koalamar")
            VarG.kalamarFonction.RAZ(false);
        else if (nom == "odd")
            ActionsF.flecheLaser.appel_1_fois_par_virt = false;

        polymorphisme = String.Empty;
        paralysie = false;



        //raz Com
        terminer_combat();
        enDeplacement = false; transitionTour = false;
        // After this, verif_Devirt returns true and identifier_CAudio returns -1 for this
        // instance.
        nom = String.Empty; pposition = null; 
        territoire = null; isRetrievingData = false;
        deleteObjectif();
        idtower = -1; 
        
        inTransporteur = false; inSkidbladnir = false;
        enChute = false;
        en_combatEnAttente = false; 
        camp = -1; numero_Ca = -1;
        ModeDefense = false; INtour = false; blocageATT = 1;
        // Turned back on because a unit removed while inside a tower has them switched off.
        triggerCollider.enabled = true; AI.enabled = true;
        PV = 0; AP = 0;
        IDunitésEnPlus.Clear(); PVunitésEnPlus.Clear(); APunitésEnPlus.Clear(); ModeDEFunitésEnPlus.Clear(); blocageATTunitésEnPlus.Clear();
        unitésEnPlus = false;
        attaquerTour = false; defendreTour = false; attaquerCoeur = false; harcelerLG = false; harcelerWhichLG = String.Empty;
        stopAttaqueTourLoop(); defendreTourIDuniv = 0; stopHarcelementLoop();
        devirtR_Started = false;
        // Every unit after this one moves down one index, so IDs taken earlier from getByID or
        // identifierGuide become stale.
        liste.Remove(this);
        listeRecyclable.Add(this); recyclable = true;
        enCreationDestruction = false;
    }

    #endregion
    #region CHANGEMENT DE TERRITOIRE
    /// <summary>
    /// Set by the proximity scan within 25 units and by sortir_tourEnd. entrer_tour, majIDtower and
    /// tourActiveProche rely on it and on id_UNIV_tourEntrable.
    /// </summary>
    public bool proximité_tour_entrable = false;
    /// <summary>
    /// si is à une distance de la tour il peut entrer
    /// doit être en mode sortir si il est a l'interieur
    /// </summary>
    public bool INtour = false, transitionTour = false;
    /// <summary>
    /// -1 before any scan. -99 after the unit leaves the range of the stored tower.
    /// </summary>
    public int id_UNIV_tourEntrable = -1;
    /// <summary>
    /// Needs the unit to be outside a tower and standing still, and its territory must not be under
    /// destruction. A tower whose activation is the blocked value admits only one fixed unit name,
    /// which first leaves any vehicle. Every other unit gets a message instead.
    /// </summary>
    public void entrer_tour()
    {
        if (!INtour && !enDeplacement)
        {
            if (!territoire.isInDestruction)
            {
                if (Tour.getByID(id_UNIV_tourEntrable).activation == "xana" && nom == "aelita")
                {
                    if (hasVehicule())
                        quitter_vehicule(false);
                    entrer_tourSuite();
                }
                else if (Tour.getByID(id_UNIV_tourEntrable).activation != "xana")
                    entrer_tourSuite();
                else
                    MSG.aff("aelitaException");//message pas entrable
            }
            else MSG.aff("impoInDestruct");


        }
    }
    /// <summary>
    /// Clears the target, then turns off the collider, pathing and gravity so they cannot fight the
    /// one-second DOTween move. It also stops the fade-in so it cannot restore alpha while the
    /// sprites fade to 0. INtour is set only in the completion callback.
    /// </summary>
    void entrer_tourSuite()
    {
        objectif = null;
        AI.target = null;
        enDeplacement = true;
        transitionTour = true;
        triggerCollider.enabled = false;
        AI.enabled = false;
        rvoController.gravity = false;
        StopCoroutine("CoroutineAnimApparition");
        graph.transform.DOLocalMove(Tour.getByID(id_UNIV_tourEntrable).transform.localPosition, 1.0f).OnComplete(entrer_tourEnd);
        Mpoint.GetComponent<SpriteRenderer>().DOFade(0f, 1.0f);
        Mcarte.GetComponent<SpriteRenderer>().DOFade(0f, 1.0f);
        GetComponent<LineRenderer>().material.DOFade(0f, 1.0f);
    }
    /// <summary>
    /// Swaps the com card from the main menu to the actions submenu and starts PV regain. INtour
    /// turns true only at this point, after the move has finished.
    /// </summary>
    void entrer_tourEnd()
    {
        if (hasComCarte())
        {
            ActionsComCarte.getByID(numero_Ca).chosenSMenu = SecondaryMenu.actions;
            ActionsComCarte.getByID(numero_Ca).graph.menuPrincipal.desaffichage(false);
            ActionsComCarte.getByID(numero_Ca).graph.menuSecondaire.affichage(false);
        }
        T_regainPV.Start();
        enDeplacement = false; transitionTour = false;
        INtour = true;
    }
    /// <summary>
    /// si is est a l'interieur d'une tour il n'est plus dans la tour
    /// </summary>
    public void sortir_tour()
    {
        T_regainPV.Stop();
        saveIDtourTemp = id_UNIV_tourEntrable;
        isRetrievingData = false;
        enDeplacement = true;
        transitionTour = true;
        INtour = false;
        triggerCollider.enabled = true;
        AI.enabled = true;
        rvoController.gravity = true;
        graph.transform.DOLocalMove(Tour.getByID(id_UNIV_tourEntrable).getCrdToVirt(), 1.0f).OnComplete(sortir_tourEnd);
        Mpoint.GetComponent<SpriteRenderer>().DOFade(1f, 1.0f);
        Mcarte.GetComponent<SpriteRenderer>().DOFade(1f, 1.0f);
        GetComponent<LineRenderer>().material.DOFade(1f, 1.0f);
    }
    /// <summary>
    /// Restores the main menu and marks the unit as next to the tower it just left, using the saved
    /// tower ID.
    /// </summary>
    void sortir_tourEnd()
    {
        if (hasComCarte())
        {
            ActionsComCarte.getByID(numero_Ca).graph.menuSecondaire.desaffichage(false);
            ActionsComCarte.getByID(numero_Ca).graph.menuPrincipal.affichage(false);
        }
        enDeplacement = false; transitionTour = false;
        proximité_tour_entrable = true;
        id_UNIV_tourEntrable = saveIDtourTemp;
    }
    /// <summary>
    /// Inside or near a tower, idtower becomes the tower's ID_de_secteur plus 1. Example: sector ID
    /// 2 gives 3. Otherwise idtower is -1.
    /// </summary>
    public void majIDtower()
    {
        if (INtour || proximité_tour_entrable)
        {
            idtower = Tour.getByID(id_UNIV_tourEntrable).ID_de_secteur + 1;
        }
        else idtower = -1;
    }
    #endregion
    #region agir dans la tours/agir avec interface carthage
    public void agir_interface() { debugLyokoGuide("AGIT AVEC INTERFACE"); }
    public void attente_ascenceur() { debugLyokoGuide("AGIT AVEC ascenceur"); }
    public bool isRetrievingData;
    /// <summary>
    /// Refreshes idtower first. A KO tower only shows a message. Data codes start the transition
    /// unless its state is already 1. codeEarth, codeLyoko and destroySector are exclusive
    /// branches, and each one depends on the tower's activation or on the destruction permission.
    /// </summary>
    public void agirTour(ActionTour code)//actions à effectuer quand le LG est sur la tour avec un code d'action
    {
        Tour tourInfo = Tour.getByID(id_UNIV_tourEntrable);
        majIDtower();
        if (!tourInfo.isKo())
        {
            //pour tout type de code
            if (code == ActionTour.passageZoomendDevirt || code == ActionTour.retrieveData)
            {
                isRetrievingData = true;
                if (ActionsF.transition.etat != 1) ActionsF.transition.execution(true);
            }
            //code earth
            if (code == ActionTour.codeEarth)
            {
                if (tourInfo.activation == "lyoko")//si la tour est active
                    ActionsF.matAelita.lancer();//on devirtualise
                else if (tourInfo.activation == "xana")//auqeu cas la tour s'active
                    MSG.aff2(MSG.getWord("indispo") + ":" + MSG.getWord("tour") + " " + MSG.getWord("activ"));
                else if (tourInfo.activation == "jeremie")//auqeu cas la tour s'active
                    MSG.aff2(MSG.getWord("indispo") + ":" + MSG.getWord("tour") + " " + MSG.getWord("activ"));
                else if (tourInfo.activation == "hopper")//auqeu cas la tour s'active
                    MSG.aff2(MSG.getWord("indispo") + ":" + MSG.getWord("tour") + " " + MSG.getWord("activ"));
            }
            //code lyoko
            else if (code == ActionTour.codeLyoko)//opérateur xana > désactiver  tour
            {
                if (tourInfo.activation == "xana")
                {
                    MSG.aff2(nom + " " + MSG.getWord("adesactiver") + " " + idtower);
                    tourInfo.desactiver("lyoko");
                }
                else if (tourInfo.activation == "jeremie")//code jeremie empeche xana pas l'opé xana 
                {
                    MSG.aff2(nom + " " + MSG.getWord("empecheXana") + " " + idtower);
                }
            }
            //code destroy Sector
            else if (code == ActionTour.destroySector && LyokoGuerrier.detruireTerritoirePossible && territoire.Id <= 3)
            {
                // Destroys the territory that matches the tower's sector type, then moves the unit
                // out of the tower. This runs only while the current territory's Id is 3 or lower.
                Territoire.getByID(tourInfo.type_secteur).detruire(false, tourInfo);
                sortir_tour();
            }
        }
        else MSG.aff("agirTourImpoIsKo");
    }
    #region atak tower
    #endregion
    #endregion
    #endregion
    #endregion
    #region atFollow
    /// <summary>
    /// Retourne true si le LG a une carte avec com, met a jour leur numero_Ca automatiquement
    /// </summary>
    /// <returns></returns>
    public bool hasComCarte()
    {
        maj_NumeroCAudio();
        if (numero_Ca != -1)
            return true;
        else return false;
    }
    /// <summary>
    /// A click centres the map on the unit. Warriors also open their com card.
    /// </summary>
    public override void OnMouseDownRaycast()
    {
        ActionsF.carteVirtuelle.centrer(this);
        if (lgType == LgTypes.LyokoGuerrier)
            ActionsComCarte.openFor(this.nom,true);
    }
    #endregion
    #region supprimer
    #region Apparence
    /// <summary>
    /// Counts followers with PV above 0, then picks sprites by priority: a controlled warrior
    /// first, then monster camp, named clones, named units, vehicles, and finally the green
    /// default. Example: a plain monster with 2 living followers uses the sprite name ending in 3.
    /// </summary>
    public void verifApparence()
    {
        passagerUpdateApparence();
        int compteurSuiveur = 0;
        if (unitésEnPlus)
        {
            for (int i = 0; i < IDunitésEnPlus.Count; i++)
                if (PVunitésEnPlus[i] > 0)
                    compteurSuiveur = compteurSuiveur + 1;
        }

        if (lgType == LgTypes.LyokoGuerrier && LyokoGuerrier.getByName(nom).controleXana)
            SetApparence("xana_" + nom, "xana_1", "red");
        else if (camp == 0)
        {
            if (nom == "meduse" || nom == "gardien" || nom == "kolosse")
                SetApparence(nom, nom, "red");
            else if (nom == "clone_polymorphe")
                SetApparence("xana_" + polymorphisme, "xana_1", "red");
            else
                SetApparence("xana_" + (compteurSuiveur + 1), "xana_" + (compteurSuiveur + 1), "red");
        }
        else if (nom == "clone_aelita")
            SetApparence("clone_aelita", "aelita", "yellow");
        else if (nom == "aelita")
        {
            if (isPassager()) SetApparence("aelita", "passager_aelita", "yellow");
            else if (isConducteur()) SetApparence("aelita", "conducteur_aelita", "yellow");
            else SetApparence("aelita", "aelita", "yellow");
        }
        else if (Overvehicule.isOvervehicule(nom))
            SetApparence(nom, "overvehicule", "blue");
        else if (nom == "hopper")
            SetApparence(nom, "hopper", "white");
        else if (isPassager()) SetApparence("green", "passager", "green");
        else if (isConducteur()) SetApparence("green", "conducteur", "green");
        else SetApparence("green", "vert", "green");
    }
    /// <summary>
    /// Sets the card and point sprites from the sprite sheets. The line colour is chosen by
    /// keyword, and an unknown keyword leaves the line colours unchanged.
    /// </summary>
    void SetApparence(String sA, String point, String lineColor)
    {
        Mcarte.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartes_sp, sA);
        Mpoint.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartesPoints_sp, point);
        if (lineColor == "red")
            GetComponent<LineRenderer>().SetColors(GameScene.colorParameters.LGuideColorRed, GameScene.colorParameters.LGuideColorRed);
        else if (lineColor == "yellow")
            GetComponent<LineRenderer>().SetColors(GameScene.colorParameters.LGuideColorYellow, GameScene.colorParameters.LGuideColorYellow);
        else if (lineColor == "green")
            GetComponent<LineRenderer>().SetColors(GameScene.colorParameters.LGuideColorGreen, GameScene.colorParameters.LGuideColorGreen);
        else if (lineColor == "white")
            GetComponent<LineRenderer>().SetColors(GameScene.colorParameters.LGuideColorWhite, GameScene.colorParameters.LGuideColorWhite);
        else if (lineColor == "blue")
            GetComponent<LineRenderer>().SetColors(GameScene.colorParameters.LGuideColorBlue, GameScene.colorParameters.LGuideColorBlue);
    }

    #endregion
    #region separationLyokoGuide
    /// <summary>
    /// Clears the path target as well. startMove does not restore it, which is why setObjectif sets
    /// AI.target before calling startMove.
    /// </summary>
    public void stopMove()
    {
        enDeplacement = false;
        AI.target = null;
        AI.canMove = false;
        rvoController.locked = true;
    }
    public void startMove()
    {
        AI.canMove = true; enDeplacement = true;
        rvoController.locked = false;
    }
    #endregion
    #region true update
    public void vehiculeConduitUpdatePosition()
    {
        if (isConducteur())
        {
            // Resolves the vehicle unit through its name. An unknown name gives 999, which makes
            // getByID throw.
            LyokoGuide lgVehicule = getByID(identifierGuide(returnNomVehicule()));
            lgVehicule.territoire = territoire;
        }
    }
    /// <summary>
    /// Gives the passenger the driver's territory and refreshes its sprites.
    /// </summary>
    public void passagerUpdatePosition()
    {
        if (isConducteur() && hasPassager())
        {
            LyokoGuide lgpassager = getByID(identifierGuide(getUsedVehicule().utilisateurListe[1]));
            lgpassager.territoire = territoire;
            lgpassager.verifApparence();
        }
    }
    public void passagerUpdateApparence()
    {
        if (isConducteur() && hasPassager())
        {
            LyokoGuide lgpassager = getByID(identifierGuide(getUsedVehicule().utilisateurListe[1]));
            lgpassager.verifApparence();
        }
    }
    public void passagerUpdateVisibilité()
    {
        if (isConducteur() && hasPassager())
        {
            LyokoGuide lgpassager = getByID(identifierGuide(getUsedVehicule().utilisateurListe[1]));
            lgpassager.territoire = territoire;
            lgpassager.verifVisibilité();
        }
    }

    #endregion
    #region cartes
    /// <summary>
    /// Index into ActionsComCarte.liste, or -1 when the unit has no card.
    /// </summary>
    public int numero_Ca = -1;
    public void maj_NumeroCAudio() { numero_Ca = identifier_CAudio(); }
    /// <summary>
    /// Only a named warrior can have a card. The first card with the same nom wins.
    /// </summary>
    public int identifier_CAudio()
    {
        int numero = -1;
        if (nom != String.Empty)
        {
            if (lgType == LgTypes.LyokoGuerrier)
                for (int i = 0; i < ActionsComCarte.liste.Count; i++)
                    if (nom == ActionsComCarte.getByID(i).nom)
                    {
                        numero = i; break;
                    }
        }
        return numero;
    }
    /// <summary>
    /// Returns 999 when no unit has that name.
    /// </summary>
    public static int identifierGuide(string lgNom)
    {
        int resultat = 999;
        for (int i = 0; i < liste.Count; i++)
            if (getByID(i).nom == lgNom)
            {
                resultat = i; break;
            }
        return resultat;
    }
    #endregion
    #region affichageAlignement
    /// <summary>
    /// determiner sets 1 for warriors and vehicles, 3 for the clone and 0 for monsters.
    /// devirtualiser sets -1. The initial 3 only lasts until determiner runs.
    /// </summary>
    public int camp = 3;

    //associe un id en particulier en camp 0 (pour non attribue)
    public int idtower = -1;
    public int AP = 8;
    public int PV = 100;

    #endregion
    #region varOrdres

    #region attaquerTourStart
    public bool attaquerTour = false; public int attaquerTourIDuniv = 0;
    public void attaquerTourLoop()//
    {
    }
    public void stopAttaqueTourLoop()
    {
        attaquerTour = false; attaquerTourIDuniv = 0;
    }
    #endregion
    #region harcelement
    /// <summary>
    /// Points objectif at the named unit, found through identifierGuide, without changing
    /// AI.target.
    /// </summary>
    public void ordonnerHarcelement(string lg_a_harceler)
    {
        if (!isMeduseGardienOccuper())
        {
            debugLyokoGuide("s'est fait ordonné d'harceler" + lg_a_harceler);
            objectif = getByID(identifierGuide(lg_a_harceler));
            harcelerWhichLG = lg_a_harceler;
            startHarcelementLoop();
            if (!en_combatEnAttente && !en_combatEnCours)
            {
            }
        }
    }
    public bool isMeduseGardienOccuper()
    {
        bool resultat = false;
        return resultat;
    }
    #endregion
    #region ordonner attaque coeur
    /// <summary>
    /// Cancels harassment before flagging the attack on the core.
    /// </summary>
    public void ordonnerAttaqueCoeur()
    {
        if (!isMeduseGardienOccuper())
        {
            stopHarcelementLoop();
            attaquerCoeur = true;
        }
    }
    #endregion
    #region defendreTour
    public bool defendreTour = false; public int defendreTourIDuniv = 0;
    /// <summary>
    /// Replaces any harassment order with the defence of the given tower.
    /// </summary>
    public void ordonnerDefenseTour(int numTour_IDuniv)
    {
        if (!isMeduseGardienOccuper())
        {
            debugLyokoGuide(nom + "s'est fait ordonné de defendre la tour" + numTour_IDuniv + 1);
            stopHarcelementLoop();
            defendreTourIDuniv = numTour_IDuniv; defendreTour = true;
        }
    }
    public void ordonnerAttaqueTour(int numTour_IDuniv)
    {
        if (!isMeduseGardienOccuper())
        {
            stopHarcelementLoop();
            attaquerTourIDuniv = numTour_IDuniv; attaquerTour = true;

        }
    }
    #endregion
    #endregion
    #region attaquerTour

    public bool isLG_accessibleInCarthage(LyokoGuide lgHeros)//petite verification en + pour attaquerTourLoop pour les héros
    {
        bool resultat = true;
        return resultat;
    }
    #endregion
    #region harcelement
    public void harcelementLoop()
    {
    }
    public void startHarcelementLoop()
    {
    }
    public void stopHarcelementLoop()
    {
    }
    #endregion
    #endregion
    #region getTransporteur
    /// <summary>
    /// Drops any vehicle before boarding and refreshes visibility and the com card index.
    /// </summary>
    public void getInTransporteur()//petite manip pour supprimer les véhicules dans le transporteur
    {
        if (hasVehicule()) quitter_vehicule(false);
        inTransporteur = true;
        verifVisibilité();
        maj_NumeroCAudio();
    }
    /// <summary>
    /// Places the unit on the destination territory and recentres the map camera on that
    /// territory's name.
    /// </summary>
    public void getOutTransporteur(Territoire territoireTRP)
    {
        debugLyokoGuide("getOutTransporteur");
        inTransporteur = false;
        territoire = territoireTRP;
        verifPosition();
        verifVisibilité();
        maj_NumeroCAudio();
        ActionsF.carteVirtuelle.locstart(CRDManager.c(territoireTRP.Nom), false);
        ActionsF.carteVirtuelle.majAff_lyokoG();
    }
    public void verifPosition()
    {
    }
    #endregion
    #region atDes
    #region ENTITY
    public List<LyokoGuide> listeEntitiesProx = new List<LyokoGuide>();
    #endregion
    #region carthage-interface
    #endregion
    #region superFonctions
    /// <summary>
    /// Matches on territory reference, excludes one unit and filters by type. The default null
    /// territory matches only units whose territoire is null.
    /// </summary>
    public static List<LyokoGuide> GetAllLgIn(Territoire territoireSearched = null, LgTypes ofType = LgTypes.LyokoGuerrier, LyokoGuide minusThisLGuide = null)
    {
        List<LyokoGuide> result = new List<LyokoGuide>();
        foreach (LyokoGuide lg in liste)
            if (lg.territoire == territoireSearched && lg != minusThisLGuide)
                if (lg.lgType == ofType)
                    result.Add(lg);
        return result;
    }
    /// <summary>
    /// Excludes this unit, which the proximity scan always includes because its distance to itself
    /// is 0.
    /// </summary>
    public List<LyokoGuide> GetAllLgProx(LgTypes ofType)
    {
        List<LyokoGuide> result = new List<LyokoGuide>();
        foreach (LyokoGuide lg in listeEntitiesProx)
            if (lg != this)
                if (lg.lgType == ofType)
                    result.Add(lg);
        return result;
    }
    #endregion
    public void verifierAP(int APasoustraire)
    {
        if (GameScene.gCombat.tourSuiveurAttaquant)
        {
            
        }
        else
        {

        }
    }
    public void soustraireAP(int APasoustraire)
    {

    }
    public int getFrame() { return 1; }
    #endregion
    #region VisibilitéCarthage
    public void verifVisibilité()
    {
    }
    #endregion
    #region AutresDescriptions
    /// <summary>
    /// True when the name is in VarG.devirtliste, when the name is empty, or once devirtR has
    /// started.
    /// </summary>
    public bool verif_Devirt()
    {
        bool resultat = false;
        for (int i = 0; i < VarG.devirtliste.Count; i++)
        {
            if (VarG.devirtliste[i] == nom)
            {
                resultat = true; break;
            }
        }
        if (resultat == false)
        {
            if (nom == string.Empty)
                resultat = true;
        }
        if (devirtR_Started)
            resultat = true;
        return resultat;
    }

    /// <summary>
    /// True when the stored nearby tower is in the list of active towers. The values -1 and -99
    /// never match.
    /// </summary>
    public bool tourActiveProche()
    {
        bool resultat = false;
        foreach (Tour tour in Tour.getListeToursActives())
        {
            if (id_UNIV_tourEntrable == tour.ID_universel)
            { resultat = true; break; }
        }
        return resultat;
    }

    #region objectif
    //bool que si il a un objectif il avance, autrement pas
    public void setObjectif(LyokoElement LE)
    {
        objectif = LE;
        AI.target = LE.gameObject.transform;
        startMove();
    }
    /// <summary>
    /// Stops the unit only if it had an objective.
    /// </summary>
    public void deleteObjectif()
    {
        if (objectif != null)
        {
            objectif = null;
            stopMove();
        }
    }
    #endregion
    public bool msgAffichable() { return false; }
    #region verif tower
    #endregion
    #region verif raycollider
    public bool isInVouteCeleste() { return false; }
    public bool isAfterLabyrinthe() { return false; }
    public bool isInCouloirs() { return false; }
    public bool isInCoeur() { return false; }
    public bool isInArena() { return false; }
    public bool isDevantTunnel() { return false; }
    public bool isInZoneForVehicle() { return false; }
    public bool isInZoneForChute() { return false; }
    public bool isInZoneForManta() { return false; }
    public bool testHitMur( Collider hit)
    {
        return false;//test pour savoir si il est sur une bordure de la carthage
    }

    #endregion
    #region atLaby
    public bool isInLabyrinthe(bool sansClef = false) { return false; }
    public bool isNextToInterface() { return false; }
    #endregion
    #endregion
    #region akacommunicateur
    private void suiteHead(String mots)
    {
        verifPosition();
    }
    private void sentAvancement()
    {}
    #endregion
}
