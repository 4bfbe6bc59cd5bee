/*
 * Drives the opponent through three timers that updateTimer polls: initiative for taking towers,
 * harassment, and reactivity, which restarts initiative when Xana has no active tower. Taking a
 * tower happens in two phases. First, activerTour or activerTourRandom records the target in
 * veutPrendreControlTour. Then each later initiative tick calls tentativePriseDeControleTour,
 * which feeds energy into that tower or drops the attempt, and then calls responseActivationTour
 * to order defence or attack. Spawning goes through isMonstres_DispoFor, defendreTour and
 * creerMonstres, which choose a monster's type, power and spawn point and pass each new guide to
 * initMonstre.
 */
using UnityEngine;
using System.Collections.Generic;

public class Xana : Camps
{

    /// <summary>
    /// Rebuilt on each call of activerTourRandom outside sector 4; holds the universal IDs of
    /// towers that pass its sector and occupancy filters.
    /// </summary>
    public List<int> listeToursActivables;

    /// <summary>
    /// These speeds apply until initialisation, which overwrites them only for preference values 0,
    /// 1 or 2.
    /// </summary>
    public MainTimer TInitiative = new MainTimer(230);
    public MainTimer TReactivity = new MainTimer(20);
    public MainTimer THarcelement = new MainTimer(10);

    public bool modifADNActives;
    public bool detruireTerritoire_Par_Xanatification;

    //dispose si necessaire(cest xana qui progresse)
    public int turnsTowait;
    public int turnsTowaitCarthage;

    //specifique mission
    public bool hasDarkWilliam;
    public bool veutFairePeterCentrale;

    public bool used_clonePoly_ParDecryptage;

    public void initialisation()
    {
        // Initiative level 0 gives speed 450, level 1 gives 230 and level 2 gives 100; any other
        // value keeps the constructor's 230.
        if (SavedPreferences.xanaInitiativeLevel.currentValue == 0)        {            TInitiative.setSpeed(450);        }
        else if (SavedPreferences.xanaInitiativeLevel.currentValue == 1)        {            TInitiative.setSpeed(230);        }
        else if (SavedPreferences.xanaInitiativeLevel.currentValue == 2)        {            TInitiative.setSpeed(100);        }

        // Reactivity follows the same pattern: 30, 20 and 10 for levels 0 to 2, and 20 otherwise.
        if (SavedPreferences.xanaReactivityLevel.currentValue == 0)        { TReactivity.setSpeed(30); }
        else if (SavedPreferences.xanaReactivityLevel.currentValue == 1)        { TReactivity.setSpeed(20); }
        else if (SavedPreferences.xanaReactivityLevel.currentValue == 2)        { TReactivity.setSpeed(10); }

        // All three timers start here; raz later stops or resets only initiative and reactivity,
        // leaving harassment running.
        TReactivity.Start();
        TInitiative.Start();
        THarcelement.Start();
    }

    /// <summary>
    /// Universal ID of the tower Xana is trying to take over, or -1 when no takeover is pending;
    /// each initiative tick retries while it is set.
    /// </summary>
    public int veutPrendreControlTour = -1;
    /// <summary>
    /// With fromXanaCode, the target is only recorded and the xana code runs. Otherwise the
    /// initiative timer is made to run and a first takeover attempt is made at once.
    /// </summary>
    public override void activerTour(int numTour = 0, bool fromXanaCode = false)
    {
        Camps.xana.veutPrendreControlTour = numTour;
        Debug.Log("XANAAAAA Camps.xana.veutPrendreControlTour:  " + Camps.xana.veutPrendreControlTour);

        Debug.Log("XANAAAAA FROM XANA CODE");
        if (fromXanaCode) {
            ActionsF.xanaCode.execution(true);
        }
        else {
            if (!TInitiative.IsRunning())        {            TInitiative.Start();        }

            tentativePriseDeControleTour();
        }
    }

    /// <summary>
    /// Static switch for debugXana. When true, each call logs its arguments joined by spaces, so
    /// ("CHECK", "kankrelat", "0") logs //Xana//CHECK kankrelat 0 with a trailing space.
    /// </summary>
    private static bool debugXanaV = true;
    public void debugXana(params string[] rest)
    {
        if (debugXanaV)
        {
            string text = string.Empty;
            foreach (string s in rest)
            {
                text += s + " ";
            }
            Debug.Log("//Xana//" + text);
        }
    }


    /// <summary>
    /// Each of the three timers is polled independently, so more than one branch can run in a
    /// single call.
    /// </summary>
    public override void updateTimer()
    {
        if (TInitiative.incrementReach())
        {
            // Initiative acts only while the xana code state is 0. It first retries a pending
            // takeover, and only with no target and no active tower does it consider a new one.
            if (ActionsF.xanaCode.etat == 0)
            {
                Debug.Log("TInitiative/Defense de Tour par Xana! Ce timer est il bien ajusté?");
                if (veutPrendreControlTour != -1)
                {
                    tentativePriseDeControleTour();
                }
                else if (!hasTourActive())//contres offensif
                {
                    // Range(0, 2) on integers returns 0 or 1, so a new tower is attempted half the
                    // time, in any sector including 4, through the xana code path.
                    int rng = UnityEngine.Random.Range(0, 2);
                    if (rng == 0)
                    {
                        activerTourRandom(99, false, true);
                        Debug.Log("Xana initiative, tenterais bien d'activer une tour et s'y met!");
                    }
                    else
                    {
                        Debug.Log("Xana initiative, tenterais bien d'activer une tour mais ne s'y met pas");
                    }
                }
            }
        }
        if (THarcelement.incrementReach())
        {
            tentativeHarcelerHeros();
            Debug.Log("THarcelement de Xana! Ce timer est il bien ajusté?");
        }
        if (TReactivity.incrementReach())
        {
            verifContinuelle();
        }
    }
    /// <summary>
    /// With fromRVLP the initiative and reactivity timers are reset, otherwise they are stopped;
    /// the harassment timer is left as it is in both cases.
    /// </summary>
    public void raz(bool fromRVLP = false)
    {
        veutPrendreControlTour = -1;

        if (fromRVLP) {
            TInitiative.Reset();
            TReactivity.Reset();
        }
        else {
            TInitiative.Stop();
            TReactivity.Stop();
        }

        used_clonePoly_ParDecryptage = false;
        veutFairePeterCentrale = false;
    }

    /// <summary>
    /// With a Xana tower already active, the charge starts from it. Otherwise the intent is flagged
    /// and a random tower in any sector is activated through the xana code.
    /// </summary>
    public void fairePeter_ReseauElectrique() {
        if (Tour.isThereActive("xana"))
        {
            ActionsF.reseauElectrique.activerCharge(Tour.returnActive("xana"));
        }
        else {
            veutFairePeterCentrale = true;
            activerTourRandom(99, false, true);
        }
    }

    /// <summary>
    /// Runs on each reactivity tick and restarts the initiative timer, after a takeover has stopped
    /// it, once Xana no longer has an active tower.
    /// </summary>
    public void verifContinuelle()
    {
        if (!TInitiative.IsRunning() && !hasTourActive())
        {
            TInitiative.Start();
        }
    }

    public void gerer_xanatifies()
    {
    }

    /// <summary>
    /// Each call makes one attempt on the pending tower. The attempt ends when the tower is already
    /// Xana's or is held by hopper. It keeps feeding energy while jeremie's decryption runs, and
    /// otherwise pays the maintenance cost. Every branch except the already-Xana one then calls
    /// responseActivationTour.
    /// </summary>
    public void tentativePriseDeControleTour() {
        Debug.Log("tentativePRISEcontroleTOUR");
        if (veutPrendreControlTour != -1)
        {
            Tour tourtour = Tour.getByID(veutPrendreControlTour);
            if (tourtour.isActivatedBy("xana")) {
                veutPrendreControlTour = -1;
                TInitiative.Stop();
            }
            else {
                if (tourtour.isActivatedBy("jeremie"))
                {
                    // While decryption runs, 5 energy goes to the tower if a camp 1 guide stands
                    // near it and can enter it, and 1 otherwise.
                    if (ActionsF.journalDecrypt.graph.coroutineTIMERdecryptage.IsRunning)
                    {
                        bool attente = false;
                        foreach (LyokoGuide LG in LyokoGuide.liste)
                        {
                            if (LG.camp == 1 && LG.proximité_tour_entrable && LG.id_UNIV_tourEntrable == tourtour.ID_universel) {
                                attente = true;
                                break;
                            }
                        }
                        if (attente)
                        {
                            energieMANAGER.sendTo(tourtour.energieProfile, 5);
                        }
                        else
                        {
                            energieMANAGER.sendTo(tourtour.energieProfile, 1);
                        }
                    }
                    else
                    {
                        // Decryption is over, so the takeover is dropped, and a tower whose minor
                        // camp is 0 gives its energy back.
                        veutPrendreControlTour = -1;
                        TInitiative.Stop();

                        if (tourtour.energieProfile.getCampMineur() == 0)//tour noire
                        {
                            tourtour.energieProfile.rendreEnergie(true);
                        }
                    }
                }
                else if (tourtour.isActivatedBy("hopper"))
                {
                    veutPrendreControlTour = -1;
                    TInitiative.Stop();
                }

                else
                {
                    // The tower is held by neither jeremie nor hopper, so the maintenance cost is
                    // paid. Once Xana holds an active tower the target is cleared, and the next
                    // initiative tick starts no further attempt.
                    energieMANAGER.sendTo(tourtour.energieProfile, DepensesEnergetiques.tour.maintien);
                    if (hasTourActive()) {
                        Camps.xana.veutPrendreControlTour = -1;
                    }
                }
                responseActivationTour();
            }
        }
    }


    public void tentativeHarcelerHeros()
    {
        foreach (LyokoGuerrier LG in LyokoGuerrier.liste)
        {
            // Only virtualised, conscious warriors not under Xana's control qualify, and only if
            // their guide is neither paralysed nor inside a tower.
            if (LG.isVirt() && !LG.controleXana && !LG.isInconscient())
            {
                LyokoGuide LGuide = LG.getGuide();
                if (!LGuide.paralysie && !LGuide.INtour)//paralysie == non disponible
                {
                }
            }
        }
    }

    public void creerMonstres_pourHarceler(LyokoGuerrier LG, LyokoGuide lgHeros)
    {
        debugXana("pas de monstres deja dispo > creation d'un monstres pour harceler " + lgHeros.nom);
        if (!VarG.ModeMission)
        {
        }
    }

    /// <summary>
    /// Does nothing while Xana already has an active tower. choixSecteur 4 targets tower 40
    /// directly unless Xana already holds it, and 99 means any sector. delayXanaCode is passed on
    /// as activerTour's fromXanaCode.
    /// </summary>
    public void activerTourRandom(int choixSecteur = 99, bool notCarthage = true, bool delayXanaCode = false)
    {
        if (!hasTourActive())
        {
            if (choixSecteur == 4)
            {
                if (Tour.getByID(40).activation != "xana")
                {
                    activerTour(40, delayXanaCode);
                }
            }
            else
            {
                listeToursActivables = new List<int>();
                bool add = true;

                // For example, with notCarthage true and choixSecteur 99, every available tower
                // outside sector 4 that no guide lists as its enterable tower becomes a candidate.
                foreach (Tour t in Tour.listeDispo)
                {
                    add = true;

                    if (notCarthage && t.type_secteur == 4)
                    {
                        add = false;
                        continue;
                    }
                    else if (choixSecteur != 99 && t.type_secteur != choixSecteur)
                    {
                        add = false;
                        continue;
                    }
                    else
                    {
                        add = true;
                        foreach (LyokoGuide LGallready in LyokoGuide.liste)
                        {
                            if (LGallready.id_UNIV_tourEntrable == t.ID_universel)
                            {
                                add = false;
                                break;
                            }
                        }
                    }

                    if (add)
                    {
                        listeToursActivables.AddMany(t.ID_universel);
                    }
                }

                // Picks uniformly among the candidates, so at least one must remain: Range(0, 0)
                // returns 0, and indexing an empty list throws. The initiative timer ends up
                // stopped even if activerTour has just started it.
                activerTour(listeToursActivables[UnityEngine.Random.Range(0, listeToursActivables.Count)], delayXanaCode);
                Camps.xana.TInitiative.Stop();
            }

        }
    }

    public void responsePresenceCarthage()
    {
        List<LyokoGuerrier> virts = new List<LyokoGuerrier>();

		if (virts.Count > 0)
		{
			List<LyokoGuide> LGtoDefend = new List<LyokoGuide>();

			debugXana("responsePresenceLabyrinthe");
			foreach (LyokoGuerrier virt in virts)
			{
				if (virt.getGuide().isInLabyrinthe(false))
				{
					LGtoDefend.AddMany(virt.getGuide());
				}
			}
			if (LGtoDefend.Count > 0)
			{
				defendreClefs(LGtoDefend);
			}

			LGtoDefend = new List<LyokoGuide>();
			debugXana("responsePresenceInterface");
			foreach (LyokoGuerrier virt in virts)
			{
				if (virt.getGuide().isNextToInterface())
				{//on ajoute tous les virtuel isNextToInterface (dans le labyrinthe de carthage)
					LGtoDefend.AddMany(virt.getGuide());
				}
			}
			if (LGtoDefend.Count > 0)
			{
				// Throttled by turnsTowaitCarthage: at 0 it acts and sets the counter to 2, then
				// the next two qualifying calls only count down, so it acts at most once in three.
				if (turnsTowaitCarthage <= 0)
				{
					defendreInterface(LGtoDefend);
					turnsTowaitCarthage = 2;
				}
				else
				{
					turnsTowaitCarthage--;
				}
			}

			LGtoDefend = new List<LyokoGuide>();
			debugXana("responsePresenceVoute");
			foreach (LyokoGuerrier virt in virts)
			{
				// Guides beside the interface are left out of this third group even when they are
				// in the manta zone.
				if (virt.getGuide().isInZoneForManta() && !virt.getGuide().isNextToInterface())
				{
					LGtoDefend.AddMany(virt.getGuide());
				}
			}
			if (LGtoDefend.Count > 0)
			{
				defendreVoute(LGtoDefend);
			}
		}
	}

    private void responsePresenceCouloirs() {
    }

    /// <summary>
    /// Targets the correcting tower of each virtualised warrior whose ADN state is 3, but only
    /// while that warrior's guide is at that same tower.
    /// </summary>
    public void responseMaterCode()
    {
		foreach (LyokoGuerrier LG in LyokoGuerrier.liste)
		{
			if (LG.isVirt())
			{
				if (LG.get_ADN_state() == 3)
				{
					if (LG.getGuide().id_UNIV_tourEntrable == LG.get_TourCorrectrice_ADN())
					{
						attaquerTour(LG.get_TourCorrectrice_ADN(), 0);
					}
				}
			}
		}
	}


    /// <summary>
    /// Reacts to whichever camps hold an active tower; more than one branch can run in a single
    /// call.
    /// </summary>
    public void responseActivationTour()
    {
		if (Tour.isThereActive("jeremie"))
        {
        }

        if (Tour.isThereActive("xana"))
        {
            defendreTour(Tour.returnActive("xana"), 0);
            // The spectre is built or strengthened outside mission mode, or in mission 3, and only
            // while scFrance.seuilDegats is below 100.
            if (!VarG.ModeMission || MissionGestion.ID == 3)
            {
                if (VarG.scFrance.seuilDegats < 100) {
                    debugXana("createSpectre");
                    Tour.getByID(Tour.returnActive("xana")).creer_renforcer_Spectre();
                }
            }
        }

        // A tower held by hopper is attacked with attack ID 2.
        if (Tour.isThereActive("hopper"))
        {
            attaquerTour(Tour.returnActive("hopper"), 2);
        }
    }

    public bool hasTourActive()
    {
        return Tour.isThereActive("xana");
    }

    /// <summary>
    /// A rampant is spawned at a key only when no camp 0 monster is already in the labyrinth and
    /// more than two guides are listed.
    /// </summary>
    public void defendreClefs(List<LyokoGuide> LGtoHarceler)
    {
        debugXana("ordonne la défense du labyrinthe de Carthage");
        if (!isMonstres_DispoFor(VarG.carthage, "defendreClefs"))
        {
            debugXana("pas de monstres présents dans le labyrinthe de carthage pour le protéger");
            // rng runs from 0 to 9: 0 to 3 gives clef1 (40%), 4 to 6 gives clef2 (30%) and 7 to 9
            // gives clef3 (30%), so rng 5 picks clef2.
            int rng = UnityEngine.Random.Range(0, 10);
            string lieu;

            if (rng <= 3)
            {
                lieu = "clef1";
            }
            else if (rng > 3 && rng < 7)
            {
                lieu = "clef2";
            }
            else
            {
                lieu = "clef3";
            }

            if (LGtoHarceler.Count > 2)
            {
                LyokoGuide.create("rampant", CRDManager.c("carthage", lieu), VarG.difficultyLEVEL);
            }
        }
    }

    /// <summary>
    /// At most one rampant is created, ordered to harass the first eligible guide; its power is the
    /// number of listed guides, capped at 3.
    /// </summary>
    public void defendreInterface(List<LyokoGuide> LGtoHarceler)
    {
        debugXana("ordonne la défense de l'interface de Carthage");
        if (!isMonstres_DispoFor(VarG.carthage, "defendreInterface"))
        {
            foreach (LyokoGuide LG in LGtoHarceler)
            {
                int HowManyMege = LGtoHarceler.Count;
                if (HowManyMege > 3)
                {
                    HowManyMege = 3;
                }

                // aelita is skipped only when someone else is listed. [aelita, ulrich] yields a
                // power 2 rampant harassing ulrich, while [aelita] alone yields a power 1 rampant
                // harassing aelita.
                if (LG.nom == "aelita" && LGtoHarceler.Count > 1)
                {
                    continue;
                }

                LyokoGuide LGMonstreCree = LyokoGuide.create("rampant", CRDManager.c("carthage", "sortieLabyrinthe"), HowManyMege);
                LGMonstreCree.ordonnerHarcelement(LG.nom);
                break;
            }


        }
    }

    public void defendreVoute(List<LyokoGuide> LGtoHarceler)
    {
        LyokoGuide patrouilleur = null;

        if (!isMonstres_DispoFor(VarG.carthage, "defendreVoute"))
        {
            if (patrouilleur)
            {
                foreach (LyokoGuide LG in LGtoHarceler)
                {
                    if (LG.nom == "aelita" && LGtoHarceler.Count > 1)
                    {

                    }
                    else
                    {
                        patrouilleur.ordonnerHarcelement(LG.nom);
                        break;
                    }
                }
            }
        }
    }

    public void attaquerTour(int numTour, int ID_attaque = 0)//1 = hackeur aut2
    {
    }

    /// <summary>
    /// Points a monster at a tower. It starts moving only if it is neither waiting for combat nor
    /// in combat; otherwise only its objective and order change.
    /// </summary>
    void suite0(int numTour, LyokoGuide LGMonstre)
    {
        LGMonstre.objectif = Tour.getByID(numTour);
        LGMonstre.ordonnerAttaqueTour(numTour);
        if (!LGMonstre.en_combatEnAttente && !LGMonstre.en_combatEnCours)
        {
            LGMonstre.startMove();
        }
    }

    public void defendreTour(int numTour, int ID_defense = 0)
    {
        debugXana("lance la défense de la tour");
        if (!isMonstres_DispoFor(Territoire.getByID(Tour.getByID(numTour).type_secteur), "defendreTour"))
        {
            debugXana("!!!!!!!!!!!!!!défendreTour - aucun monstre dispo pour défendre de la tour, on en créer de nouveaux");
            // Counts down a cooldown of two waits between attempts; new defenders are created
            // when it allows.
            if (turnsTowait <= 0)
            {
                // Outside mission 1 this is IDtype 0 with one team and the order defendre, so
                // creerMonstres builds one monster of power 3 at the tower.
                creerMonstres(numTour, 0, 1, 0, "defendre");
                turnsTowait = 2;
            }
            else
            {
                turnsTowait--;
            }
        }
        else
        {
            // Monsters are examined in LyokoGuide.liste order, so the earliest eligible ones are
            // picked.
            int somme = 0;
            foreach (LyokoGuide LG in LyokoGuide.liste)
            {
                // Once two defenders for this tower are counted, no further monsters receive the
                // defend order. Monsters given the order in this pass add to the count.
                if (somme < 2)
                {
                    // Existing defenders of this tower count without a new order. Otherwise, camp
                    // 0 monsters in the tower's sector that are not attacking a tower are
                    // recruited.
                    if (LG.defendreTour && LG.defendreTourIDuniv == numTour)
                    {
                        somme++;
                        continue;
                    }
                    else if (LG.camp == 0 && LG.territoire.Id == Tour.getByID(numTour).type_secteur && !LG.attaquerTour)
                    {
                        LG.ordonnerDefenseTour(numTour);
                        somme++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Answers whether a camp 0 monster on the given territory fits the role named by forWhat; an
    /// unknown or empty forWhat always yields false. The first loop only logs each guide.
    /// </summary>
    public bool isMonstres_DispoFor(Territoire territoire, string forWhat = "")
    {
        bool bol = false;

        foreach (LyokoGuide LG in LyokoGuide.liste)
        {
            debugXana("CHECK", LG.nom, LG.camp.ToString(), LG.harcelerLG.ToString());
        }

        foreach (LyokoGuide LG in LyokoGuide.liste)
        {
            if (LG.camp == 0 && LG.territoire == territoire)
            {

                if (forWhat == "harceler")
                {
                    // For harassment, meduse, gardien and monsters attacking the heart do not
                    // count.
                    if (LG.nom != "meduse" && LG.nom != "gardien" && !LG.attaquerCoeur)
                    {
                        bol = true;
                        break;
                    }
                }
                else if (forWhat == "attaquerTour")
                {
                    if (LG.attaquerTour)
                    {
                        bol = true; break;
                    }
                }
                else if (forWhat == "defendreTour")
                {
                    if (LG.defendreTour)
                    {
                        debugXana("MonstrePour défendre la tour existe, il s'agit d'un", LG.nom); bol = true; break;
                    }
                }
                else if (forWhat == "attaquerCoeur")
                {
                    if (LG.attaquerCoeur)
                    {
                        bol = true; break;
                    }
                }
                else if (forWhat == "defendreVoute")
                {
                    // Only a manta inside the manta zone counts as guarding the vault.
                    if (LG.isInZoneForManta() && LG.nom == "manta")
                    {
                        bol = true; break;
                    }
                }
                else if (forWhat == "defendreClefs")
                {
                    if (LG.isInLabyrinthe(false))
                    {
                        bol = true; break;
                    }
                }
                else if (forWhat == "defendreInterface")
                {
                    if (LG.isNextToInterface())
                    {
                        bol = true; break;
                    }
                }
            }
        }

        return bol;
    }


    /// <summary>
    /// For example, numTour -1 with sector 2 picks a random tower from that sector's listeTours and
    /// returns its universal ID; any other numTour is returned unchanged.
    /// </summary>
    private int setTourMath(int numTour, int secteurOnlyIfNoTour)
    {
        if (numTour == -1)
        {
            numTour = UnityEngine.Random.Range(0, Territoire.getByID(secteurOnlyIfNoTour).listeTours.Count);
            numTour = Territoire.getByID(secteurOnlyIfNoTour).listeTours[numTour].ID_universel;
        }

        return numTour;
    }

    /// <summary>
    /// Mission 1 overrides IDtype and yields one kankrelat of power 2. IDtype 1 gives one kankrelat
    /// of power 3 and IDtype 2 gives one tarentule of power 1, each at the tower's own spawn point.
    /// </summary>
    public void creerMonstres(int numTour, int IDtype = 0, int nombre_d_Equipes_de_monstres = 0, int secteurOnlyIfNoTour = 0, string ordre = "", string LGharcelement = "")
    {
        string monstreType = "kankrelat";
        int puissance = 0;

        if (MissionGestion.ID == 1)
        {
            numTour = setTourMath(numTour, secteurOnlyIfNoTour);

            LyokoGuide LGMonstre = LyokoGuide.create("kankrelat",
                CRDManager.c(Territoire.getByID(Tour.getByID(numTour).type_secteur).Nom, "tour" + Tour.getByID(numTour).ID_de_secteur), 2);

            initMonstre(LGMonstre, ordre, numTour, LGharcelement);
        }
        else if (IDtype == 1)
        {
            numTour = setTourMath(numTour, secteurOnlyIfNoTour);

            LyokoGuide LGMonstre = LyokoGuide.create("kankrelat",
                CRDManager.c(Territoire.getByID(Tour.getByID(numTour).type_secteur).Nom, "tour" + Tour.getByID(numTour).ID_de_secteur), 3);

            initMonstre(LGMonstre, ordre, numTour, LGharcelement);

        }
        else if (IDtype == 2)
        {
            numTour = setTourMath(numTour, secteurOnlyIfNoTour);

            LyokoGuide LGMonstre = LyokoGuide.create("tarentule",
                CRDManager.c(Territoire.getByID(Tour.getByID(numTour).type_secteur).Nom, "tour" + Tour.getByID(numTour).ID_de_secteur), 1);

            initMonstre(LGMonstre, ordre, numTour, LGharcelement);
        }
        else if (IDtype == 3)
        {
            numTour = setTourMath(numTour, secteurOnlyIfNoTour);
            // The clone polymorphe is made only while used_clonePoly_ParDecryptage is false, which
            // raz restores; its disguise follows difficulty level 0, 1 or 2.
            if (!Camps.xana.used_clonePoly_ParDecryptage)
            {
                LyokoGuide LGMonstre = LyokoGuide.create("clone_polymorphe",
                    CRDManager.c(Territoire.getByID(Tour.getByID(numTour).type_secteur).Nom, "tour" + Tour.getByID(numTour).ID_de_secteur), 0);

                if (VarG.difficultyLEVEL == VarG.DIFFICULTY_LEVEL.LEVEL0)
                {
                    LGMonstre.polymorpher("aelita");
                }
                if (VarG.difficultyLEVEL == VarG.DIFFICULTY_LEVEL.LEVEL1)
                {
                    LGMonstre.polymorpher("ulrich");
                }
                if (VarG.difficultyLEVEL == VarG.DIFFICULTY_LEVEL.LEVEL2)
                {
                    LGMonstre.polymorpher("yumi");
                }

                Camps.xana.used_clonePoly_ParDecryptage = true;
                initMonstre(LGMonstre, ordre, numTour, LGharcelement);
            }
        }
        else if (IDtype == 0)
        {
            // Each pass picks a power and type for team index b, but a single monster is created
            // only after the loop, using the last pass's values. With zero teams, the defaults
            // kankrelat and power 0 are used.
            for (int b = 0; b < nombre_d_Equipes_de_monstres; b++)//par equipe
            {
                // After the first pass numTour is no longer -1, so every pass uses the same tower.
                numTour = setTourMath(numTour, secteurOnlyIfNoTour);

                // Power by team index: 0 gives 1 for harceler and 3 otherwise, 1 gives 1, and 2
                // gives 0; higher indices keep the previous value.
                if (b == 0)
                {
                    if (ordre == "harceler")
                    {
                        puissance = 1;
                    }
                    else
                    {
                        puissance = 3;
                    }

                }
                else if (b == 1)
                {
                    if (ordre == "harceler")
                    {
                        puissance = 1;
                    }
                    else
                    {
                        puissance = 1;
                    }
                }
                else if (b == 2)
                {
                    if (ordre == "harceler")
                    {
                        puissance = 0;
                    }
                    else
                    {
                        puissance = 0;
                    }
                }

                // Sectors up to 3 pick at random among the given names, sector 4 uses rampant, and
                // any other sector uses kolosse.
                if (Tour.getByID(numTour).type_secteur <= 3)
                {
                    if (b == 0)
                    {
                        monstreType = monstre4Hasard("frolion", "kankrelat", "tarentule", "megatank");
                    }
                    else if (b == 1)
                    {
                        monstreType = monstreHasard("block", "krabe");
                    }
                    else if (b == 2)
                    {
                        monstreType = monstreHasard("tarentule", "megatank");
                    }
                }
                else if (Tour.getByID(numTour).type_secteur == 4)
                {
                    if (b == 0)
                    {
                        monstreType = "rampant";
                    }
                    else if (b == 1)
                    {
                        monstreType = "rampant";
                    }
                    else if (b == 2)
                    {
                        // The third team becomes a manta if isInVouteCeleste is true for any
                        // virtualised warrior's guide.
                        monstreType = "rampant";
                        foreach (LyokoGuerrier LG in LyokoGuerrier.liste)
                        {
                            if (LG.isVirt())
                            {
                                if (LG.getGuide().isInVouteCeleste())
                                {
                                    monstreType = "manta";
                                    break;
                                }
                            }
                        }

                    }
                }
                else
                {
                    monstreType = "kolosse";
                }
            }

            LyokoGuide LGMonstre;

            // A manta spawns at the tower's point even in sector 4, whereas other sector 4
            // monsters spawn at carthage tour1.
            if (monstreType == "manta")
            {
                LGMonstre = LyokoGuide.create(monstreType,
                    CRDManager.c(Territoire.getByID(Tour.getByID(numTour).type_secteur).Nom, "tour" + Tour.getByID(numTour).ID_de_secteur), puissance);
            }
            else if (Tour.getByID(numTour).type_secteur != 4)//pas cathage
            {
                // Non-Carthage monsters spawn at the target tower.
                LGMonstre = LyokoGuide.create(monstreType,
                    CRDManager.c(Territoire.getByID(Tour.getByID(numTour).type_secteur).Nom, "tour" + Tour.getByID(numTour).ID_de_secteur), puissance);
            }
            else//randomCartage
            {
                LGMonstre = LyokoGuide.create(monstreType, CRDManager.c("carthage", "tour1"), puissance);
            }

            initMonstre(LGMonstre, ordre, numTour, LGharcelement);
        }
    }


    /// <summary>
    /// Range(0, 10) gives 0 to 9: 5 to 9 returns a and 0 to 4 returns b, an even split.
    /// </summary>
    public string monstreHasard(string a, string b)
    {
        int rng = UnityEngine.Random.Range(0, 10);
        if (rng >= 5)
        {
            return a;
        }
        return b;
    }

    /// <summary>
    /// Range(0, 100) gives 0 to 99 in four bands of 25, so each name has a 25% chance; 60, for
    /// example, returns c.
    /// </summary>
    public string monstre4Hasard(string a, string b, string c, string d)
    {
        int rng = UnityEngine.Random.Range(0, 100);
        if (rng < 25)
        {
            return a;
        }
        if (rng >= 25 && rng < 50)
        {
            return b;
        }
        if (rng >= 50 && rng < 75)
        {
            return c;
        }

        return d;
    }

    /// <summary>
    /// Position and appearance are checked before any order is given; an ordre other than attaquer,
    /// defendre or harceler leaves the monster without an order.
    /// </summary>
    public void initMonstre(LyokoGuide lg, string ordre, int numTour = 0, string LGharcelement = "")
    {
        debugXana("initMonstre"+ lg.nom + " "+ordre +" " + numTour+" "+LGharcelement);
        lg.verifPosition();//virtualisation

        lg.verifApparence();//apparence

        debugXana("ordre de " + lg.nom + " envoyé : " + ordre);
        if (ordre == "attaquer")
        {
            lg.ordonnerAttaqueTour(numTour);
        }
        if (ordre == "defendre")
        {
            lg.ordonnerDefenseTour(numTour);
        }
        if (ordre == "harceler")
        {
            lg.ordonnerHarcelement(LGharcelement);
        }
    }

    /// <summary>
    /// Pulls other camp 0 monsters on LG's territory towards LG. It leaves out gardien, meduse,
    /// monsters waiting for or in combat, and those near an active tower or already ordered to
    /// attack or defend one.
    /// </summary>
    public void rameuterMonstres(LyokoGuide LG)//rassemble les monstres en une position
    {
        debugXana("le monstre appelle les autres monstres présents sur le territoire");

        foreach (LyokoGuide LGMonstreFetard in LyokoGuide.liste)
        {
            if (LGMonstreFetard.camp == 0 && LGMonstreFetard != LG && LGMonstreFetard.territoire == LG.territoire)
            {
                if (LGMonstreFetard.nom != "gardien" && LGMonstreFetard.nom != "meduse" && !LGMonstreFetard.en_combatEnAttente && !LGMonstreFetard.en_combatEnCours) {
                    if (LGMonstreFetard.tourActiveProche() || LGMonstreFetard.attaquerTour || LGMonstreFetard.defendreTour)
                    {
                        debugXana(LGMonstreFetard.nom, "ne bouge pas car près d'une tour activée ou à déjà pour ordre d'en attaquer une");
                    }
                    else
                    {
                        LGMonstreFetard.objectif = LG;  
                        LGMonstreFetard.startMove();
                    }
                }
            }
        }
    }
}
