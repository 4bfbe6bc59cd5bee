/*
 * Shows one character's command card: a pool of cards, each bound by name to one virtualised
 * warrior and its LyokoGuide, with a main menu, two secondary menus and a text block that replaces
 * the menus while the character cannot act. openFor picks a card by name and opens it through
 * changerID and execution; the open hooks then pick which menu to show, and updateTimerFromLG
 * keeps the block, stats and menu texts current while the card is in etat 1 or 2. Menu clicks come
 * back through BTN and BTNcross, which change the guide's objective or tower actions. Closing
 * clears nom, which frees the card for reuse. initialisation must run first, because graph and cg
 * are set there.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Classe héritière d'ActionsF.
/// ActionsComCarte est la classe qui possède les instructions de la Fenêtre de COMC.
/// </summary>
/// 
public class ActionsComCarte : ActionsF
{
    /// <summary>
    /// Static lock fields are shared by every card, so any card's initialisation or razLock resets
    /// them for all of them.
    /// </summary>
    static public bool lockGlobal = false;
    static public List<ActionsComCarte> ordreCartesLOCK = new List<ActionsComCarte>();
    static public int mainFenetre = 0; // le num de la carte la plus haute
    public FComCartePrefab graph;
    
    private CarteGraph cg;
    public bool btnaction3ONOFF;

    public bool CombatMode = false;





    public LyokoGuide guideCible;
    public SecondaryMenu chosenSMenu;
    static public float menuAnimSpeed = 0.2f;
    /// <summary>
    /// An empty nom marks a free card; openFor and identifier both search on this value.
    /// </summary>
    public string nom = string.Empty;
    public bool inSecondaryMenu = false;

    // To share easily a ActionsComCarte
    static public List<ActionsComCarte> liste = new List<ActionsComCarte>();
    /// <summary>
    /// Set from the count of liste before the card is added, so the first card built gets 0.
    /// </summary>
    public int numero; // identifiant de la fenêtre

    // Constructor of this class.
    public ActionsComCarte(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {

        numero = liste.Count;
        liste.AddMany(this);
    }

    /// <summary>
    /// Method 'initialisation' is called upon the creation of the fenetreGameObject
    /// (the window).
    /// Since it is created in standby, ActionsComCarte does not know the script
    /// of its window until it is previously filled here.
    /// </summary>

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        
        graph = fenetreGameObject.GetComponent<FComCartePrefab>();
        // Variables 'Locks' to avoid errors
        lockGlobal = false;
        // These resets run for each card's window, so the shared lock state follows the last card
        // initialised.
        ordreCartesLOCK = new List<ActionsComCarte>();
        mainFenetre = 0;

        // cg is used by MAJ_caracsCarte, so that method cannot run before this line.
        cg = graph.addCG();
        graph.menuPrincipal.initialisation(this);
        graph.menuSecondaire.initialisation(this);
        graph.menuSecondaireD.initialisation(this);

        graph.avantages.text = string.Empty;
        graph.infoAttaques.gameObject.SetActive(false);
    }

    /// <summary>
    /// Method 'getByID' is called to return the specified ActionsComCarte in the given index on the 'liste'.
    /// </summary>

    static public ActionsComCarte getByID(int a)
    {
        // Plain list indexing: an index outside liste throws instead of returning null.
        return liste[a];
    }

    /// <summary>
    /// Method 'openFor' returns the first un-in-use ActionsComCarte available to create a new window.
    /// </summary>

    static public void openFor( string nomLG, bool withErrorMessage = true)
    {
        // Nothing opens unless the name is non-empty, belongs to a warrior and that warrior is
        // virtualised.
        if (nomLG != string.Empty && LyokoGuerrier.isLyokoGuerrier(nomLG) && LyokoGuerrier.getByName(nomLG).isVirt())
        {
            // A card already bound to this name is reused first. Only when the loop reaches the
            // last index without a match does it fall back to the first free card. Example: three
            // cards and no match, so i=0 and i=1 skip, and i=2 searches for a free card. If no
            // card is free, nothing opens.
            for (int i = 0; i < liste.Count; i++)
            {
                if (nomLG == getByID(i).nom)
                {
                    getByID(i).changerID(nomLG);
                    getByID(i).execution(withErrorMessage);
                    break;
                }else if (i == liste.Count - 1)
                {
                    foreach (ActionsComCarte aa in liste)
                    {
                        if (aa.nom == string.Empty)
                        {
                            aa.changerID(nomLG);
                            aa.execution(withErrorMessage );
                            break;
                        }
                    }
                }
                
            }
        }
    }

    ///<inheritdoc/>
    public override void onOpenFinished()
    {
        // The annexe scale is set back to 1 before its open animation plays, and the card image is
        // refreshed from nom.
        graph.annexe.transform.localScale = new Vector3(1f, 1f, 1f);
        graph.carteanim.gameObject.SetActive (true);
        graph.annexe.anim.Play("annexeCarteOpen");
        majImage();
    }

    ///<inheritdoc/>
    public override void onCloseStarted()
    {

        graph.annexe.anim.Play("annexeCarteClose");
    }

    public void buttonClickedConfirm()
    {
        graph.comGauges.Play("comGaugeAnm");
    }

    ///<inheritdoc/>
    public override void onCloseFinished()
    {
        // Clearing nom here is what lets openFor reuse this card for another warrior.
        razID();
    }

    ///<inheritdoc/>
    public override void onOpenStarted()
    {
        // guideCible must already be set by changerID, because checkDevirtMortelle reads
        // guideCible.nom without a null check.
        verifAffichage_blocs();
        checkDevirtMortelle();
        // Outside a tower only the main menu shows. Inside a tower the actions list opens
        // directly, because tower actions live in the secondary menu.
        if (!guideCible.INtour)
        {
            // afficher que menuprincipal
            graph.menuPrincipal.affichage(false);
            graph.menuSecondaire.desaffichage(false);
            graph.menuSecondaireD.desaffichage(false);
        }else
        {
            chosenSMenu = SecondaryMenu.actions;
            graph.menuPrincipal.desaffichage(false);
            graph.menuSecondaire.affichage(false);
            graph.menuSecondaireD.desaffichage(false);
            
        }
        // Combat mode is only switched on here, never off; deleteAll or modeCombat(false) clears
        // it.
        if (guideCible.en_combatEnAttente || guideCible.en_combatEnCours)
        {
            modeCombat(true);
        }
    }

    public void BTNcross(TypeMenu typeM, TypeButtonAction buttonAction)
    {
        // Closing the main menu clears the guide's objective. Closing the retrieveData entry stops
        // retrieval only while the guide is in a tower and retrieving.
        if (typeM == TypeMenu.principal)
        {
            guideCible.deleteObjectif();
        }
        if (buttonAction == TypeButtonAction.retrieveData && guideCible.INtour && guideCible.isRetrievingData)
        {
            guideCible.isRetrievingData = false;
        }
        
    }

    public void BTN(TypeMenu typeM, int index, TypeButtonAction buttonAction)
    {
        // Main-menu index picks the submenu. Index 0 (locations) uses the right-hand menu and the
        // others use the left one. Index 5 opens strategies only when GameScene allows them.
        if (typeM == TypeMenu.principal)
        {
            graph.menuPrincipal.desaffichage(true);
            switch (index)
            {
                case 0:
                    chosenSMenu = SecondaryMenu.emplacement;
                    graph.menuSecondaireD.affichage(true);
                    break;
                case 1:
                    chosenSMenu = SecondaryMenu.lyokowarriors;
                    graph.menuSecondaire.affichage(true);
                    break;
                case 2:
                    chosenSMenu = SecondaryMenu.monsters;
                    graph.menuSecondaire.affichage(true);
                    break;
                case 3:
                    chosenSMenu = SecondaryMenu.overvehicules;
                    graph.menuSecondaire.affichage(true);
                    break;
                case 4:
                    chosenSMenu = SecondaryMenu.actions;
                    graph.menuSecondaire.affichage(true);
                    break;
                case 5:
                    if (GameScene.strategiesAvailable)
                    {
                        chosenSMenu = SecondaryMenu.strategies;
                        graph.menuSecondaire.affichage(true);
                    }
                    break;
                default: break;
            }
        }
        if (typeM == TypeMenu.secondaire || typeM == TypeMenu.secondaireD)
        {
            switch (chosenSMenu)
            {
                case SecondaryMenu.emplacement:
                    // index is used directly on the territory's location list, so it must be in
                    // range for that list.
                    guideCible.setObjectif(guideCible.territoire.listeEmplacements[index]);
                    break;
                case SecondaryMenu.lyokowarriors:
                case SecondaryMenu.monsters:
                case SecondaryMenu.overvehicules:
                    List<LyokoGuide> lgList;
                    if (chosenSMenu == SecondaryMenu.lyokowarriors)
                        lgList = LyokoGuide.GetAllLgIn(guideCible.territoire, LgTypes.LyokoGuerrier, guideCible);
                    else if (chosenSMenu == SecondaryMenu.monsters)
                        lgList = LyokoGuide.GetAllLgIn(guideCible.territoire, LgTypes.Monstre, guideCible);
                    else
                        lgList = LyokoGuide.GetAllLgIn(guideCible.territoire, LgTypes.Overv, guideCible);

                    // The list is rebuilt from the current territory at click time, excluding
                    // guideCible itself, and index is applied to it directly.
                    guideCible.setObjectif(lgList[index]);

                    break;
                case SecondaryMenu.actions:
                    switch (buttonAction)
                    {
                        case TypeButtonAction.entrerTour:
                            guideCible.entrer_tour();
                            break;
                        case TypeButtonAction.sortirTour:
                            guideCible.sortir_tour();
                            break;
                        case TypeButtonAction.changeSector:
                            guideCible.changer_territoire(false);
                            break;
                        case TypeButtonAction.retrieveData:
                            guideCible.agirTour(ActionTour.retrieveData);
                            break;
                        case TypeButtonAction.codeLyoko:
                            guideCible.agirTour(ActionTour.codeLyoko);
                            break;
                        case TypeButtonAction.codeEarth:
                            guideCible.agirTour(ActionTour.codeEarth);
                            break;
                        default:break;
                    }
                    break;
                default:
                    break;
            }

            // The check runs after the action, so entering a tower keeps the secondary menu open,
            // while leaving one returns to the main menu.
            if (!guideCible.INtour)
            {
                quitMenuSecondaire();
            }
        }
    }
    public void quitMenuSecondaire()
    {
        // Both secondary menus are hidden with animation (true) before the main menu comes back.
        graph.menuSecondaire.desaffichage(true);
        graph.menuSecondaireD.desaffichage(true);
        graph.menuPrincipal.affichage(true);
    }
    /// <summary>
    /// Method 'razLock' was previsouly used to reinitialize all the 'lock' variables, the new method is now 'organiserFenetres' with param (0,false)
    /// See 'organiserFenetres'.
    /// </summary>

    static public void razLock()
    {
        // Performs the same three resets that initialisation does.
        lockGlobal = false;
        ordreCartesLOCK = new List<ActionsComCarte>();
        mainFenetre = 0;
    }

    public void faireSon()
    {
    }

    static public void organiserFenetres(int new_main_fenetre = 0, bool displayMessage = false)
    {
        if (!lockGlobal)
        {
            // Takes the shared lock, empties the ordering list, and records the new top card
            // number.
            lockGlobal = true;
        }
        ordreCartesLOCK = new List<ActionsComCarte>();
        mainFenetre = new_main_fenetre;
        for (int i = 0; i < liste.Count; i++)
        {
        }

        for (int i = ordreCartesLOCK.Count - 1; i >= 0; i--)
        {
            if (i >= 0)
            {
            }
        }
        if (displayMessage)
        {
            MSG.aff("rassemblementAC");
        }
    }

    static public void deleteAll()
    {
        // Only turns off button 3 and combat mode on every card; it does not close or free any
        // card.
        foreach( ActionsComCarte AC in liste)
        {
            AC.btnaction3set(false);
            AC.CombatMode = false;
        }
    }

    public void majTimerJauge()
    {
        if (guideCible.en_combatEnCours)
        {
        }else
        {
            // The gauge value is out of 100, so 37.8 gives fillAmount 0.378 and the text "37"
            // after flooring. Nothing is updated during combat.
            graph.carteanim.timerJauge.fillAmount = guideCible.getSuperVitesseJauge() / 100f;
            graph.carteanim.timerTxt.text = string.Empty + Mathf.FloorToInt(guideCible.getSuperVitesseJauge());
        }
        
    }

    public void afficherblocTXT(string g)
    {
        // Showing the block hides all three menus without animation; verifAffichage_blocs later
        // restores the right menu.
        graph.blocTXT.text = g;
        if (!graph.bloc.activeSelf)
        {
            graph.bloc.SetActive(true);
        }
        graph.menuPrincipal.desaffichage(false);
        graph.menuSecondaire.desaffichage(false);
        graph.menuSecondaireD.desaffichage(false);
    }

    // bloc TXT
    public void verifAffichage_blocs()
    {
        // Only warrior guides get blocking messages. The conditions are checked in priority order:
        // falling, tower transition, then the warrior's own states, and finally the combat-only
        // states.
        if (guideCible != null && guideCible.lgType == LgTypes.LyokoGuerrier)
        {
            graph.carteanim.MAJ_modificateur(guideCible.blocageATT);
            LyokoGuerrier LG = LyokoGuerrier.getByName(guideCible.nom);
            if (guideCible.enChute)
            {
                // Falling switches the symbol to the alert sprite with its animator at speed 8.
                // The other states reset it to the audio sprite at speed 1, except tower
                // transition, which leaves it unchanged.
                afficherblocTXT(guideCible.nom + " " + MSG.getWord("blocChute"));
                graph.symbole.GetComponent<Image>().sprite = graph.symbAlerte;
                graph.symbole.GetComponent<Animator>().speed = 8f;
            }else if (guideCible.transitionTour)
            {
                afficherblocTXT(" ... ");
            }else
            {
                graph.symbole.GetComponent<Image>().sprite = graph.symbAudio;
                graph.symbole.GetComponent<Animator>().speed = 1f;
                //classement décroissant
                if (LG.attendsDevirt_mission)    // quand on attends d'extraire un individu
                {
                    afficherblocTXT(guideCible.nom + " " + MSG.getWord("blocAttendsDevirt"));
                }else if (LG.isInconscient())
                {
                    afficherblocTXT(LG.getInconscientMSG());
                }else if (LG.isInTransporteur())
                {
                    afficherblocTXT(guideCible.nom + " " + MSG.getWord("blocTransporteur"));
                    return;
                } else if (LG.controleXana)
                {
                    afficherblocTXT(guideCible.nom + " " + MSG.getWord("blocXanaControl"));
                }else if (guideCible.paralysie)
                {
                    afficherblocTXT(guideCible.nom + " " + MSG.getWord("blocParalysie"));
                }else if (CombatMode && LG.get_ADN_state() == 1)
                {
                    afficherblocTXT(guideCible.nom + " " + MSG.getWord("blocConfusion"));
                }else if (CombatMode && guideCible.attendsTour())
                {
                    afficherblocTXT(guideCible.nom + " " + MSG.getWord("attenteTour"));// attend éxécution attaque
                }else if (CombatMode && guideCible.blocageATT == 2)
                {
                    afficherblocTXT(guideCible.nom + " " + MSG.getWord("blocSupersmoke"));
                }else if (CombatMode && guideCible.blocageATT == 4)
                {
                    afficherblocTXT(guideCible.nom + " " + MSG.getWord("blocGel"));
                }
                else if (CombatMode && guideCible.attendsCombat())
                {
                    afficherblocTXT(guideCible.nom + " " + MSG.getWord("attenteCombat"));
                }
                else
                {
                    // When no blocking state applies, the block is removed only if it is showing
                    // and the guide is not a passenger, or combat is on. A passenger outside
                    // combat keeps the block. The restored menu is the secondary one in a tower
                    // and the main one elsewhere.
                    if (!guideCible.isPassager() || CombatMode)
                    {
                        if (graph.bloc.activeSelf)
                        {
                            if (guideCible.INtour)
                            {
                                graph.menuSecondaire.affichage(false);
                            }
                            else
                            {
                                graph.menuPrincipal.affichage(false);
                            }
                            graph.bloc.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    public void updateTimerFromLG()
    {
        if (guideCible)
        {
            // The refresh only runs when etat is 1 or 2 and a guide is set.
            if (etat == 1 || etat == 2 )
            {
                verifAffichage_blocs();
                
                MAJ_caracsCarte();
                graph.menuPrincipal.textUpdate();
                graph.menuSecondaire.textUpdate();
                graph.menuSecondaireD.textUpdate();
            }
        }
    }

    /// <summary>
    /// The guide is found by the first LyokoGuide with the same name. If none matches, guideCible
    /// keeps its previous value.
    /// </summary>
    public void changerID(string a)
    {
        nom = a;
        majImage();
        // idenfication guide
        for (int i = 0; i < LyokoGuide.liste.Count; i++)
        {
            if (LyokoGuide.getByID(i).nom == nom)
            {
                majGuideCible(i);
                break;
            }
        }
        UpdateName();
    }

    public void majImage()
    {
        graph.carteanim.setLGref(LyokoGuerrier.getByName( nom));
    }
    void majGuideCible(int numguide)
    {
        guideCible = LyokoGuide.getByID(numguide);
    }

    public void razID()
    {
        // Only the name and card animation are cleared; guideCible stays set until the next
        // changerID.
        nom = string.Empty;
        graph.carteanim.raz();
    }

    public void débloquer()
    {
        if (nom == "aelita")
        {
        }
            
    }

    public void bloquer()
    {
        if (nom == "aelita")
        {
        }
            
    }

    public void jaugeAttaqueSpeciale_MAJ( )
    {
    }

    public void modeCombat(bool activation)
    {
        // CombatMode changes which blocking messages verifAffichage_blocs shows and what action0
        // and action3 do.
        CombatMode = activation;
        if (activation)
        {
        }
        else
        {

        }
    }

    public void afficherBlocInfo(int idAttaque)
    {
        // idAttaque indexes the description list of the RefLyokoLife entry for this card's nom.
        graph.infoAttaques.text = RefLyokoLife.get(nom).attaquesListeDESCR[idAttaque];
        graph.infoAttaques.gameObject.SetActive(true);
    }

    public void effacerBlocInfo()
    {
        graph.infoAttaques.gameObject.SetActive( false );
    }

    public void MAJchute(int milisecondeAvChute, int secondeAvChute)
    {
    }

    public void btnaction3set(bool a)
    {
        btnaction3ONOFF = a;
        if (a)
        {
        }
        else
        {
        }
    }

    public void checkDevirtMortelle()
    {
        if (guideCible.nom != string.Empty)
        {
            LyokoGuerrier LG = LyokoGuerrier.getByName(guideCible.nom);
            // The devMortelle1 text in the ON colour appears only for aelita when
            // LyokoGuerrier.codeTerreObligatoire is set. Every other case shows devMortelle in the
            // OFF colour.
            if (LG.nom == "aelita" && LyokoGuerrier.codeTerreObligatoire)
            {
                graph.devirtMortelle.text = MSG.getWord("devMortelle1");
                graph.devirtMortelle.color = graph.devMortelleColorON;
            }
            else
            {
                graph.devirtMortelle.text = MSG.getWord("devMortelle");
                if (LG.get_ADN_state() == 1 || LG.get_ADN_state() == 2 || LG.get_ADN_state() == 3 || LG.get_ADN_state() == 4)// état immunisé
                {
                    graph.devirtMortelle.color = graph.devMortelleColorOFF;

                }else
                {
                    graph.devirtMortelle.color = graph.devMortelleColorOFF;
                }
            }
        }
    }

    public void action0()
    {
        buttonClickedConfirm();
        // Outside combat this only plays the confirm gauge. In combat it asks the guide to check
        // AP for action 0.
        if (!CombatMode)
        {
            if (guideCible.INtour)
            {
            }
        }
        else
        {
            guideCible.verifierAP(0);
        }
    }

    public void action2()
    {
        // Checked in priority order: leave the tower, enter a nearby tower, activate a key, then
        // at Carthage's edge with the tunnel open. The Carthage change only happens when
        // VarG.debug is set.
        if (guideCible.INtour)
        {
            guideCible.sortir_tour();
        }else if (guideCible.proximité_tour_entrable)
        {
            guideCible.entrer_tour();
        }else if (guideCible.isAtClef())
        {
            guideCible.activerClef();
        }else if (guideCible.isAtLimite() && guideCible.territoire == VarG.carthage && ActionsF.carthageElementZoom.tunnelOuvert)
        {/*transporteur*/
            if (VarG.debug)
            {
                guideCible.changer_territoire(true);
            }
        }
        else if (guideCible.isAt_interfaceCarthage() )
        {
        }

    }

    public void action3()
    {
        buttonClickedConfirm();
        // Outside combat, button 3 changes vehicle only when btnaction3ONOFF is on. In combat, it
        // fires action 3 only once the special gauge has reached at least 100.
        if (!CombatMode && btnaction3ONOFF)
        {
            guideCible.changer_vehicule();

        }else if (CombatMode && LyokoGuerrier.getByName(guideCible.nom).jaugeAttaqueSpeciale >= 100)
        {
            guideCible.verifierAP(3);
        }
    }

    public void MAJ_caracsCarte()
    {
        // Stats always refresh. The timer gauge is skipped both while waiting for combat and
        // during combat.
        cg.maj(guideCible.PV, guideCible.AP, guideCible.ModeDefense, guideCible.nom);

        if (!guideCible.en_combatEnAttente && !guideCible.en_combatEnCours)
        {
            majTimerJauge();
        }
        
    }

    public void AnimpertePV()
    {
        // These only activate the animation objects; nothing here deactivates them.
        graph.carteanim.pertePV.SetActive( true);
    }

    public void AnimregainPV()
    {
        graph.carteanim.regainPV.SetActive(true);
    }

    public void AnimregainAP()
    {
        graph.carteanim.regainAP.SetActive(true);
    }

    public void AnimperteAP()
    {
        graph.carteanim.perteAP.SetActive(true);
    }

    static public int identifier(string a)
    {
        // Returns 999 when no card has the name. identifier with an empty string returns the first
        // free card's numero.
        int b = 999;
        foreach (ActionsComCarte AC in liste)
        {
            if (a == AC.nom)
            {
                b = AC.numero;
                break;
            }
        }
        return b;
    }
}
