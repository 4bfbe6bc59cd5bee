/*
 * Runs turn-based combats between the Xana side (camp 0) and the JEREMIE side (camp 1).
 * demarrerCombat fills the shared position tables and registers the instance, and AjoutCarte adds
 * each guide, its cards and its followers to the side lists. calculTourSuivant uses verif to
 * rotate to the next attacker, skipping vehicles, "meduse" and blocked leaders, then initierTour
 * arms the turn timer. The static updateTimers ticks each active combat; timergo counts tourA down
 * and then calls tourEtape0 to pick targets. razDuCombat ends the combat and clears the shared
 * state, while attenteRaz defers a reset until the next isThereRAZ check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Attacks;

public class GestionnaireCombat
{
    public List<LyokoGuide> listelyokoguides = new List<LyokoGuide>();
    public List<CarteCombat> Listeccgraphs = new List<CarteCombat>();
    public List<int> IDccgraphJEREMIE = new List<int>();
    public List<int> IDccgraphXANA = new List<int>();

    public List<LyokoGuide> lgJEREMIE = new List<LyokoGuide>();
    public List<LyokoGuide> lgXANA = new List<LyokoGuide>();
    public List<LyokoGuide> lgDUO = new List<LyokoGuide>();
    public int idAttaquant;
    public LyokoGuide lgAttaquant;
    public List<CarteCombat> ccgraphsDUO = new List<CarteCombat>();
    /// <summary>
    /// Indices into listelyokoguides of the current turn's targets, read through GetGuideByID. The
    /// 3 is only an initial capacity, not a limit. The list is emptied on every calculTourSuivant
    /// call.
    /// </summary>
    public List<int> IDcibles = new List<int>(3);
    public List<int> IDcibles_thatARE_suiveur = new List<int>();
    public bool combatEnCours;
    /// <summary>
    /// Holds the last ID returned by identifier_CAudio; -1 means there is no card, and every use
    /// checks for it before calling ActionsComCarte.getByID.
    /// </summary>
    public int carteAudio_wait = -1;
    /// <summary>
    /// -1 means the leader itself is acting. Any other value is an index into the leader's
    /// IDunitésEnPlus, PVunitésEnPlus and ModeDEFunitésEnPlus for the follower whose turn it is.
    /// </summary>
    public int IDsuiveur = -1;
    public int nbMembresEquipeMorts = 0;
    /// <summary>
    /// 1 while the JEREMIE side acts and 0 while Xana acts; tourEtape0 sets campInverse to the
    /// other side.
    /// </summary>
    public int campActuel = 1;
    public int campInverse = 0;
    public float tailleccgraphMINI = 0.39f;
    public float vitesseTransition = 0.4f;
    /// <summary>
    /// These tables are static, so every instance shares them. Xana cards are placed by the number
    /// already placed, and each table holds eight entries.
    /// </summary>
    public static List<int> positionsXanaX = new List<int>();
    public static int positionsJeremieX = -30;
    public static int positionsOvervehiculesX = 48;
    public static List<int> positionsOvervehiculesY = new List<int>();
    public static List<int> positionsY = new List<int>();
    public bool tourSuiveurAttaquant = false;
    public bool vagueMonstresRameutés = false;
    public bool finDeTourActive = false;
    public bool ciblageAmi = false;
    public bool attenteRaz = false;

    public bool debugCombatV = false;

    /// <summary>
    /// Each time this turn timer reaches its increment, tourA goes down by one; initierTour sets
    /// its speed and starts it.
    /// </summary>
    private MainTimer T_tourDeJeu = new MainTimer(200);
    int nbTour = 0;
    // Turns passed in a row because the chosen guide could not act.
    int nbTentatives = 0;
    /// <summary>
    /// The number of timer ticks before the action runs: 100 for the heroes and 5 for Xana.
    /// </summary>
    public int tourA;//c'est le timer actif

    public List<LyokoGuide> combatEnAttente = new List<LyokoGuide>();
    public List<int> ID_des_Suiveurs = new List<int>();

    /// <summary>
    /// Every instance that has started a combat; updateTimers walks this list.
    /// </summary>
    static List<GestionnaireCombat> liste = new List<GestionnaireCombat>();

    /// <summary>
    /// The argument is a position in listelyokoguides, not a guide's own ID; an index out of range
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public LyokoGuide GetGuideByID(int a)
    {

        return listelyokoguides[a];
    }

    public CarteCombat GetCCgraphByID(int a)
    {

        return Listeccgraphs[a];
    }

    /// <summary>
    /// Joins the arguments with spaces, only while debugCombatV is set. Each argument must be
    /// non-null because ToString is called on it.
    /// </summary>
    public void debugCombat(params object[] rest)
    {//utile pour le debugage
        if (debugCombatV == true)
        {
            string text = string.Empty;
            foreach (object word in rest)
            {
                text += word.ToString() + " ";
            }
            Debug.Log("--Combat--" + text);
        }
    }

    /// <summary>
    /// razDuCombat does nothing when no combat is running, but the pending flag and the waiting
    /// list are cleared here in either case.
    /// </summary>
    public void deleteAllCombats()
    {
        debugCombat("suppression radicale de tout les combats");
        razDuCombat();
        attenteRaz = false;
        combatEnAttente.Clear();

    }

    public void stopInRange(string typeS)
    {
        debugCombat("stopInRange", typeS);
        if (GameScene.gCombat.combatEnCours == true)
        {

        }
    }


    /// <summary>
    /// The three static position lists are cleared and refilled here.
    /// </summary>
    public void demarrerCombat(List<int> IDG)
    {//effectué avant le tourEtape0
        // Every Xana card shares X 680, and positionsY repeats its four rows, so the fifth Xana
        // card lands on the first one's row at Y 125.
        positionsXanaX.Clear();
        positionsXanaX.AddMany(680, 680, 680, 680, 680, 680, 680, 680);
        positionsOvervehiculesY.Clear();
        positionsOvervehiculesY.AddMany(178, 305, 427, 178, 305, 427);
        positionsY.Clear();
        positionsY.AddMany(125, 245, 365, 485, 125, 245, 365, 485);
        // Added once, so a second combat does not make its timer advance twice per tick.
        if (!liste.Contains(this)) liste.Add(this);
        combatEnCours = true;
        attenteRaz = false;
        if (IDG != null)
        {
        }
    }

    /// <summary>
    /// Adds one follower card for each PVunitésEnPlus entry by calling AjoutCarte with meneur
    /// false. The dead-member count is reset on every call.
    /// </summary>
    public void ajouter_membres_equipe(LyokoGuide lg)
    {
        nbMembresEquipeMorts = 0;
        if (lg.unitésEnPlus == true)
        {
            for (int i = 0; i < lg.PVunitésEnPlus.Count; i++)
            {
                debugCombat("ajoutCarte suiveuse pour le meneur nommé " + lg.nom);
                AjoutCarte(lg, false, i);
            }
        }
    }

    /// <summary>
    /// Only a leader (meneur true) joins listelyokoguides and the turn rotation; a follower gets a
    /// card and a Xana list entry, but no rotation slot.
    /// </summary>
    public void AjoutCarte(LyokoGuide lg, bool meneur, int ID_du_suiveur)
    {
        debugCombat("ajoutCarte : ", lg.nom, lg.enCreationDestruction, lg.PV, "si ici le lg n'a plus de pv etc... tout le reste va bugguer -");
        if (meneur == true)
        {
            // engager_combat runs only for a guide that was not already waiting to fight; both
            // flags then mark it as in combat.
            if (lg.en_combatEnAttente == false)
            {
                lg.engager_combat();
            }
            lg.en_combatEnAttente = false;
            lg.en_combatEnCours = true;
            listelyokoguides.Add(lg);
            carteAudio_wait = lg.identifier_CAudio();
            if (carteAudio_wait != -1)
            {
                ActionsComCarte.getByID(carteAudio_wait).verifAffichage_blocs();
            }
        }
        CarteCombat c = new CarteCombat();
        // The card is added first, so Listeccgraphs.Count - 1 is its index for IDccgraphXANA
        // below.
        Listeccgraphs.Add(c);
        majModificateurs();

        if (lg.camp == 0)
        {//dans le cas ou c'est xana qui attaque
            // IDccgraphXANA.Count is read before the Add further down, so the first Xana card
            // takes slot 0 at (680, 125) and the second takes slot 1 at (680, 245).
            c.transform.localPosition = new Vector2(
                GestionnaireCombat.positionsXanaX[IDccgraphXANA.Count],
                GestionnaireCombat.positionsY[IDccgraphXANA.Count]
            );//positionne a l'emplacement du nb de groupe attaquant
            lgXANA.Add(lg);
            IDccgraphXANA.Add(Listeccgraphs.Count - 1);
            if (meneur == true)
            {
                // Monsters are rallied once per combat; razDuCombat clears the flag.
                if (vagueMonstresRameutés == false)
                {

                    Camps.xana.rameuterMonstres(lg);
                    vagueMonstresRameutés = true;
                }
            }
            else
            {
                // Records the follower's own ID from the leader's IDunitésEnPlus, which
                // verifSuiveur checks later.
                ID_des_Suiveurs.Add(lg.IDunitésEnPlus[ID_du_suiveur]);
            }

        }
        else if (lg.camp == 1)
        {
            lgJEREMIE.Add(lg);
        }
        // A driver's vehicle is looked up by name and added to the rotation with its own card, so
        // calculTourSuivant has to skip it when its turn comes.
        if (lg.isConducteur())
        {
            debugCombat("ajout de l'" + lg.returnNomVehicule() + " de " + lg.nom);
            c = new CarteCombat();
            int IDveh = LyokoGuide.identifierGuide(lg.returnNomVehicule());
            LyokoGuide lgVeh = LyokoGuide.getByID(IDveh);
            listelyokoguides.Add(lgVeh);
            Listeccgraphs.Add(c);
            uint nbVéhiculesRestants = 0;
            foreach (LyokoGuide l in lgJEREMIE)
            {
                if (l.isVehicule())
                {
                    nbVéhiculesRestants++;
                }
            }
            if (lgVeh.PV <= 0)
            {

            }
            else
            {
            }

        }
    }

    /// <summary>
    /// Clears the last targets, refreshes the cards of the JEREMIE side, then calls verif until the
    /// chosen guide can act and hands it to initierTour. Otherwise it retries, and once the retry
    /// budget is spent it resets the combat.
    /// </summary>
    public void calculTourSuivant()
    {
        majModificateurs();
        finDeTourActive = false;
        debugCombat("calcul Tour Suivant ::");

        IDcibles.Clear();
        IDcibles_thatARE_suiveur.Clear();
        int IDtemp = -1;

        //affichage_attaquant

        foreach (LyokoGuide l in lgJEREMIE)
        {
            IDtemp = l.identifier_CAudio();
            if (IDtemp != -1)
            {
                ActionsComCarte.getByID(IDtemp).verifAffichage_blocs();
                IDtemp = -1;
            }
        }

        verif();//passe au prochain si l'attaquant est le suiveur, ou bien un véhicule
        if (campActuel == 1)
        {
            // A hero leader starts unblocked (1). majModificateurs may then set it to 5, and the
            // loop below skips any leader whose value is not 1.
            lgAttaquant.blocageATT = 1;
        }
        majModificateurs();
        // Each verif call moves to the next follower or guide, so these loops step through the
        // rotation until the attacker fits.
        while (lgAttaquant.isVehicule() == true)
        {
            debugCombat(string.Empty + lgAttaquant.nom + " est un vehicule, donc on passe son tour");
            verif();
        }
        while (lgAttaquant.nom == "meduse")
        {
            debugCombat("tour de la " + lgAttaquant.nom + ", donc on passe son tour");
            verif();
        }
        while (lgAttaquant.blocageATT != 1 && tourSuiveurAttaquant != true)
        {
            debugCombat("meneur " + lgAttaquant.nom + " est confus/gelé par un bloc/bloqué par le triplicata d'ulrich, donc on passe son tour");
            //ce n'est valable que quand c'est le lgMeneur qui attaque !
            verif();
        }
        if (tourSuiveurAttaquant == true)
        {
            // A follower acts only while its own PV entry is positive.
            if (lgAttaquant.PVunitésEnPlus[IDsuiveur] > 0 && lgAttaquant.isVehicule() == false)
            {
                initierTour();

            }
            else if (++nbTentatives <= listelyokoguides.Count + ID_des_Suiveurs.Count)
            {
                // Recursion retries until some guide can act, for one round of turns at most.
                calculTourSuivant();
            }
            else razDuCombat(); // no guide can act: the combat ends
        }
        else if (lgAttaquant.PV > 0 && lgAttaquant.enChute == false && lgAttaquant)
        {
            // Reached when the leader has PV, is not falling and its implicit bool conversion
            // holds.
            initierTour();

        }
        else if (++nbTentatives <= listelyokoguides.Count + ID_des_Suiveurs.Count)
        {
            // nbTentatives counts turns skipped in a row, capped at the number of guides plus
            // followers. With 3 guides and 2 followers, 5 retries are allowed before the reset.
            calculTourSuivant();
        }
        else razDuCombat();
    }

    /// <summary>
    /// With no follower in progress, moves to the next guide and wraps around: with 3 guides, index
    /// 2 goes to 0. When lgAttaquant is null, IndexOf returns -1, so the first guide is chosen.
    /// </summary>
    private void verif()
    {
        tourSuiveurAttaquant = false;
        if (IDsuiveur == -1)
        {//au guide suivant dans la liste, le premier au début du combat
            idAttaquant = (listelyokoguides.IndexOf(lgAttaquant) + 1) % listelyokoguides.Count;
            lgAttaquant = GetGuideByID(idAttaquant);
            campActuel = lgAttaquant.camp;
        }
        // A Xana leader with followers takes its turns in order. With 2 followers, successive
        // calls give follower 0, follower 1, the leader itself (IDsuiveur back to -1), then the
        // next guide.
        if (campActuel == 0 && lgAttaquant.unitésEnPlus == true)
        {
            if (IDsuiveur == lgAttaquant.IDunitésEnPlus.Count - 1)
            {

                IDsuiveur = -1;

            }
            else
            {
                tourSuiveurAttaquant = true;
                IDsuiveur++;
            }
        }
        debugCombat("on teste : campActuel : " + campActuel + " / lgAttaquant.nom : " + lgAttaquant.nom + " / idAttaquant : " + idAttaquant, " / suiveur : " + tourSuiveurAttaquant);
    }

    /// <summary>
    /// Resets the retry count, takes the acting unit out of defense mode, clears the player's
    /// selection and arms the turn timer. A vehicle reaching this point is skipped by going back to
    /// calculTourSuivant.
    /// </summary>
    public void initierTour()
    {
        nbTour++;
        finDeTourActive = false;

        if (lgAttaquant.isVehicule() == true)
        {//a ce point ci ca ne devrait plus arriver
            debugCombat(string.Empty + lgAttaquant.nom + " est un vehicule, hors il va attaquer ! C'est un bug causé par un vehicule et un LG entrés en plein combat donc on passe son tour");
            calculTourSuivant();
        }
        else
        {
            debugCombat(">>>>>>>>>>>>>>>>>>>>>>>>TOUR de " + lgAttaquant.nom + "-(idAttaquant:" + idAttaquant + ")-(idSuiveur:" + IDsuiveur + ")");
            nbTentatives = 0;
            if (tourSuiveurAttaquant == true)
            {
                lgAttaquant.ModeDEFunitésEnPlus[IDsuiveur] = false;
            }
            else
            {
                lgAttaquant.ModeDefense = false;
            }
            VarG.verifAPSelection = false;
            VarG.typeCombatSelection = 0;

            MSG.aff2(MSG.getWord("debutCombat") + " " + lgAttaquant.nom);
            if (ActionsF.carteVirtuelle.isVisible() && VarG.debug == false)
            {
            }
            // Xana's speed of 0.1 becomes 0 after Mathf.Floor and the int cast. The hero speed
            // comes from the difficulty table indexed by VarG.difficultyLEVEL.
            tourA = 100;
            float vitesseTimer = 100.0f;
            if (campActuel == 0) //dans le cas ou c'est xana qui attaque
            {
                vitesseTimer = 0.1f;
                tourA = 5;
            }
            else //dans le cas ou c'est JEREMIE qui attaque
            {
                vitesseTimer = VarG.difficultyVitesseTimers[VarG.difficultyLEVEL];
            }
            T_tourDeJeu.setSpeed((int)Mathf.Floor(vitesseTimer));
            T_tourDeJeu.Start();
        }
    }

    /// <summary>
    /// Only instances with a running combat tick; the caller decides how often this runs.
    /// </summary>
    public static void updateTimers()
    {
        foreach (GestionnaireCombat gc in liste)
        {
            if (gc.combatEnCours == true)
            {
                gc.updateTimer();
            }

        }
    }
    void updateTimer()
    {
        if (T_tourDeJeu.incrementReach()) { timergo(); }
    }

    /// <summary>
    /// While paused nothing happens and tourA stays where it is. The timer is stopped before
    /// tourEtape0, so the action starts once per turn even when the player's confirmed selection
    /// (verifAPSelection) cuts the countdown short.
    /// </summary>
    void timergo()
    {//voici le timer du combat

        if (VarG.modePause == false)
        {//état normal (pas en pause)
            tourA--;
            if (tourA <= 0 || VarG.verifAPSelection == true)
            {
                if (ActionsF.carteVirtuelle.isVisible() && VarG.debug == false)
                {
                }
                T_tourDeJeu.Stop();
                tourEtape0();//action!
            }
        }
    }

    /// <summary>
    /// A pending reset is carried out first and stops the step. Targets are then chosen by
    /// VarG.typeCombatSelection: 0 and 1 random, 2 all, 3 a special move that depends on the
    /// attacker's name.
    /// </summary>
    public void tourEtape0()
    {
        debugCombat(">>>>>>>>>>>tourEtape0");
        if (isThereRAZ() == false)
        {
            if (campActuel == 0)
            {
                campInverse = 1;
            }
            else if (campActuel == 1)
            {
                campInverse = 0;
            }
            ciblageAmi = false;
            if (VarG.typeCombatSelection == 0)
            {
                ciblerHasard();
            }
            else if (VarG.typeCombatSelection == 1)
            {
                ciblerHasard();
            }
            else if (VarG.typeCombatSelection == 2)
            {
                toutCibler();
            }

            // In mode 3, an attacker not named here runs no targeting method, so IDcibles stays as
            // calculTourSuivant left it: empty.
            if (VarG.typeCombatSelection == 3)
            {
                if (lgAttaquant.nom == "yumi")
                {
                    ciblerAllies();
                }
                else if (lgAttaquant.nom == "aelita" || lgAttaquant.nom == "odd")
                {
                    toutCibler();
                }
                else if (lgAttaquant.nom == "ulrich")
                {
                    ciblerLePlusPuissant();
                }
                // After a hero warrior uses its special move, its special gauge is reset and its
                // card's gauge is refreshed.
                if (campActuel == 1 && lgAttaquant.lgType == LgTypes.LyokoGuerrier)
                {
                    LyokoGuerrier.getByName(lgAttaquant.nom).razAttaqueSpeciale();
                    carteAudio_wait = lgAttaquant.identifier_CAudio();
                    if (carteAudio_wait != -1)
                    {
                        ActionsComCarte.getByID(carteAudio_wait).jaugeAttaqueSpeciale_MAJ();
                    }
                }
            }

            //affichage attaquant
            debugCombat(">>>>>>>>>>>tourEtape0_1");
            if (campActuel == 1)
            {
                carteAudio_wait = lgAttaquant.identifier_CAudio();
                if (carteAudio_wait != -1)
                {
                    ActionsComCarte.getByID(carteAudio_wait).verifAffichage_blocs();
                }

            }

            if (ActionsF.carteVirtuelle.isVisible() && VarG.debug == false)
            {
            }

            for (int i = 0; i < IDcibles.Count; i++)
            {
                if (ciblageAmi == true)
                {
                    if (campActuel == 1)
                    {//les heros attaquent
                    }
                    else if (campActuel == 0)
                    {//xana attaque
                    }
                }
                else if (IDcibles.Count > 1)
                {
                    if (campInverse == 1)
                    {//si Xana subit des dégats
                    }
                    else if (campInverse == 0)
                    {//si JEREMIE subit des dégats
                    }
                }
                else
                {
                    if (campInverse == 1)
                    {//si Xana subit des dégats
                        continue;
                    }
                    else if (campInverse == 0)
                    {//si JEREMIE subit des dégats
                    }
                }
            }

            debugCombat(">>>>>>>>>>>tourEtape0_3");
            if (isThereRAZ() == false)
            {
            }
        }
    }

    // Indique que les alliés doivent etre ciblés
    void ciblerAllies()
    {

        ciblageAmi = true;

    }
    // Pretty self explanatory
    void toutCibler()
    {

    }

    // Pretty self explanatory aswell
    void ciblerLePlusPuissant()
    {



    }


    void ciblerHasard()
    {
    }



    /// <summary>
    /// Applies the attack effects to each target in IDcibles after refreshing the modifiers.
    /// </summary>
    void tourEtape1()
    {//effet des attaques

        if (isThereRAZ() == false)
        {
            debugCombat(">>>>>>>>>>>tourEtape1_0");

            debugCombat(">>>>>>>>>>>tourEtape1_1");
            majModificateurs();
            int retourAE = 0;
            for (int i = 0; i < IDcibles.Count; i++)
            {
                debugCombat(">>>>>>>>>>>tourEtape1_2,1");
                int lga = 10;
                int blj = 10;
                string lgan = "AAA";
                if (retourAE > 0 && (lga - retourAE <= 5))
                {
                    lga = 0;
                }
                lga = 0;
                if (lga - retourAE <= 0)
                {
                    lga = 0;
                }
                else
                {
                    lga -= retourAE;
                }

                if (VarG.typeCombatSelection == 3 && lgAttaquant.nom == "ulrich")
                {
                }
                else if (VarG.typeCombatSelection == 3 && lgAttaquant.nom == "block")
                {
                }
                else if (VarG.typeCombatSelection == 3 && lgAttaquant.nom == "william" && lgAttaquant.camp == 0)
                {
                }
                else if (VarG.typeCombatSelection == 3 && lgAttaquant.nom == "yumi")
                {
                }

                // Outside mode 3 and without friendly targeting, each target's card plays the
                // PV-loss animation. Otherwise the card last stored in carteAudio_wait plays the
                // AP-regain animation.
                if (VarG.typeCombatSelection != 3 && ciblageAmi == false)
                {
                    carteAudio_wait = GetGuideByID(IDcibles[i]).identifier_CAudio();
                    if (carteAudio_wait != -1)
                    {
                        ActionsComCarte.getByID(carteAudio_wait).AnimpertePV();
                    }
                }
                else
                {
                    if (carteAudio_wait != -1)
                    {
                        ActionsComCarte.getByID(carteAudio_wait).AnimregainAP();
                    }

                }
                if (lgan == "clone_polymorphe" && lga <= 20 && blj >= VarG.coutPolymorphage[VarG.difficultyLEVEL])
                {
                    debugCombat("////////////////////////////////////////////////////////////polymorphage en", lgAttaquant.nom);
                    blj -= 4;
                    lga = 100;
                }

            }
            debugCombat(">>>>>>>>>>>tourEtape1_3");
            if (tourSuiveurAttaquant == true)
            {

            }
            //fx type de l'attaque
            if (campActuel == 1)
            {
                carteAudio_wait = lgAttaquant.identifier_CAudio();
            }
        }
    }

    bool isCBVehicule(CarteCombat cb)
    {
        bool bl = false;
        return bl;
    }

    /// <summary>
    /// Marks the end of the turn as active. isThereRAZ is checked again before each later block, so
    /// a reset raised during this step stops the rest.
    /// </summary>
    void tourEtape2()
    {//Verif des PV
        if (isThereRAZ() == false)
        {
            finDeTourActive = true;
            if (ActionsF.carteVirtuelle.isVisible() && VarG.debug == false)
            {
            }
            if (ciblageAmi == false)
            {
                for (int i = 0; i < IDcibles.Count; i++)
                {
                }
            }
            if (isThereRAZ() == false) if (ActionsF.carteVirtuelle.isVisible() && VarG.debug == false)
                {
                }
            if (isThereRAZ() == false) if (campActuel == 0)
                {
                }
            if (isThereRAZ() == false)
            {
            }
        }
    }
    void eliminer(int IDtest)
    {

    }
    /// <summary>
    /// Counts lgJEREMIE entries that are not vehicles.
    /// </summary>
    int getNonVehicules()
    {
        int nbnovehicle = 0;
        foreach (LyokoGuide l in lgJEREMIE)
        {
            if (l.isVehicule() == false)
            {
                nbnovehicle++;
            }
        }
        return nbnovehicle;
    }
    void tourEtape3()
    {//action bis si attaque de xana ou survie du pauvre lg vehicule qui n'a plus de PV (untouched)
        if (isThereRAZ() == false)
        {
            lgAttaquant.set_superVitesse(100f);
        }
    }
    /// <summary>
    /// Carries out a reset that razImprevue deferred. The flag is cleared after razDuCombat, so the
    /// reset runs once, and true tells the caller to skip its work.
    /// </summary>
    bool isThereRAZ()
    {
        if (attenteRaz == true)
        {
            debugCombat("RAZattente! peut être la cause de bugs, notamment lors de la destruction du aux pièges de carthage ou a une raz trop..prompte");
            razDuCombat();
            attenteRaz = false;
            return true;
        }
        return false;
    }

    void razImprevue()
    {
        debugCombat("RAZIMPREVUE///////////////////////////////////////////////////////////////////////");
        attenteRaz = true;
    }
    /// <summary>
    /// Does nothing when no combat is running. Otherwise it ends each guide's combat, destroys the
    /// card objects and restores turn state to its defaults. The instance stays in the static list,
    /// but updateTimers skips it until combatEnCours is set again.
    /// </summary>
    public void razDuCombat()
    {
        debugCombat("RAZcombat");
        if (combatEnCours == true)
        {
            foreach (LyokoGuide lg in listelyokoguides)
            {
                lg.terminer_combat();
            }
            listelyokoguides.Clear();
            foreach (CarteCombat c in Listeccgraphs) Object.Destroy(c.gameObject);
            Listeccgraphs.Clear();
            IDccgraphJEREMIE.Clear();
            IDccgraphXANA.Clear();

            lgJEREMIE.Clear();
            lgXANA.Clear();
            IDsuiveur = -1;
            ID_des_Suiveurs.Clear();
            nbMembresEquipeMorts = 0;
            IDcibles.Clear();
            IDcibles_thatARE_suiveur.Clear();
            combatEnCours = false;
            campActuel = 1;
            campInverse = 0;
            idAttaquant = 0;
            lgAttaquant = null;
            nbTentatives = 0;
            carteAudio_wait = 0;
            lgDUO.Clear();
            ccgraphsDUO.Clear();
            tourSuiveurAttaquant = false;
            vagueMonstresRameutés = false;
            finDeTourActive = false;
            ciblageAmi = false;

        }
    }
    /// <summary>
    /// Decides by name alone, matching the three vehicle names exactly; the rest of this class
    /// calls LyokoGuide.isVehicule instead.
    /// </summary>
    public bool isVehicule(LyokoGuide lg)
    {
        bool l = false;
        if (lg.nom == "Overbike" || lg.nom == "Overboard" || lg.nom == "Overwing")
        {
            l = true;
        }
        return l;
    }
    /// <summary>
    /// Linear scan that returns true if any recorded follower ID matches; duplicate entries do not
    /// change the result.
    /// </summary>
    public bool verifSuiveur(int a)
    {
        bool bl = false;

        for (int b = 0; b < ID_des_Suiveurs.Count; b++)
        {
            if (a == ID_des_Suiveurs[b])
            {
                bl = true;
            }
        }
        return bl;

    }

    /// <summary>
    /// Recomputes the per-turn modifiers for both sides.
    /// </summary>
    public void majModificateurs()
    {
        int count = 0;
        foreach (LyokoGuide lg in lgXANA)
        {
            // The leader's own entry comes first, then one entry per follower.
            int n = count - lgXANA.IndexOf(lg);
            // A leader with 2 followers appears as [L, L, L] in lgXANA. IndexOf gives 0 for each
            // entry while count runs 0, 1, 2, so n - 1 picks followers 0 and 1.
            if (n > 0 && verifSuiveur(lg.IDunitésEnPlus[n - 1]) == true)
            {
                //pas de modificateurs pour les IA
            }
            count++;
        }

        count = 0;
        foreach (LyokoGuide lg in lgJEREMIE)
        {
            if (lg.isVehicule() == false)
            {
                LyokoGuerrier lgt = LyokoGuerrier.getByName(lg.nom);
                if (lgt != null)
                {
                    // A hero in ADN state 1 gets blocageATT 5, which makes calculTourSuivant skip
                    // its leader turn.
                    switch (lgt.get_ADN_state())
                    {
                        case 1:
                            lg.blocageATT = 5;
                            break;
                    }

                }
            }
            count++;
        }
    }
}
