using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start of the game scene: clears what an earlier game left, loads the sprite sheets,
/// creates the combat manager, XANA and the windows, applies the preferences, then drives the
/// timers every frame. Must be the first object of the scene, so that its Start runs first.
/// </summary>
public class GameScene : MonoBehaviour
{
    public static GameScene Instance;
    public static GestionnaireCombat gCombat;
    public static ColorParameters colorParameters = new ColorParameters();
    public static Sprite[] miniCartes_sp;
    public static Sprite[] miniCartesPoints_sp;
    public static Sprite[] gaugeL_sp;
    public static Sprite[] scannerGreen_sp;
    public static Material defaultSpriteMaterial;
    public static Material additiveSpriteMaterial;
    public static bool strategiesAvailable = false;
    public static bool diffVirtAvailable = true;
    public static ActionsTransporteur transporteur;

    //scène
    public Transform conteneurFenetres;
    public GameObject barreBasse;
    public Transform conteneurCartesCombat;
    public Text ligneMessage;
    public GameObject menuPause;
    public Material spriteMaterial;
    public Material spriteAdditiveMaterial;
    //composants de la scène
    public InterfaceBoutonsHaut interfaceBoutonsHaut;
    public Lyoko3D lyoko3D;
    public MiniCarteCrd miniCarteCrd;
    public ObjectiveLine objectiveLine;
    public TargetFX targetFX;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // ce que la partie précédente a laissé
        LyokoGuide.razAll();
        LyokoGuerrier.razAll();
        Transporteur.raz();
        MissionGestion.deleteAll();
        VarG.virtliste.Clear(); VarG.scannliste.Clear(); VarG.devirtliste.Clear(); VarG.perdusliste.Clear();
        VarG.meduseFonction.RAZ(true); VarG.gardienFonction.RAZ(true); VarG.kolosseFonction.RAZ(true); VarG.kalamarFonction.RAZ(true);
        VarG.scFrance.seuilDegats = 0;
        OptimizationManager.lastQualityLevel = -99;
        diffVirtAvailable = true;
        ActionsAnomalie.activation = true;
        VarG.modePause = false;
        menuPause.SetActive(false);
        VarG.gamePlayedcount++;
        VarG.carthage = Territoire.getByName("carthage");
        VarG.montagne = Territoire.getByName("montagne");
        VarG.desert = Territoire.getByName("desert");
        VarG.foret = Territoire.getByName("foret");
        VarG.banquise = Territoire.getByName("banquise");
        MSG.ligneMessage = ligneMessage;
        defaultSpriteMaterial = spriteMaterial;
        additiveSpriteMaterial = spriteAdditiveMaterial;

        miniCartes_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/miniCartes");
        miniCartesPoints_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/miniCartesPoints");
        gaugeL_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_gaugeL");
        scannerGreen_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_scanner_green");

        gCombat = new GestionnaireCombat();
        Camps.xana = new Xana();

        // fenêtres
        ActionsF.razFenetres();
        ActionsF.conteneur = conteneurFenetres;
        ActionsF.barreBasse = barreBasse;
        CarteCombat.conteneur = conteneurCartesCombat;
        ActionsF.connexionLyoko = new ActionsConnexion("Fenetres/Connexion", 0f, 0f, "connexionLyoko");
        ActionsF.connexionCoeurVirtuel = new ActionsConnexion("Fenetres/Connexion", 0f, 0f, "connexionCoeurVirtuel");
        ActionsF.carteVirtuelle = new ActionsCarteVirtuelle("Fenetres/CarteVirtuelle", 0f, 0f, "carteVirtuelle", true);
        ActionsF.superscan = new ActionsSuperscan("Fenetres/Superscan", 0f, 0f, "superscan", true);
        ActionsF.transition = new ActionsTransition("Fenetres/Transition", 0f, 0f, "transition");
        ActionsF.journalJeremie = new ActionsJournalJeremie("Fenetres/JournalJeremie", 0f, 0f, "journalJeremie");
        ActionsF.journalDecrypt = new ActionsJournalDecrypt("Fenetres/JournalDecrypt", 0f, 0f, "journalDecrypt");
        ActionsF.reboot = new ActionsReboot("Fenetres/Reboot", 0f, 0f, "reboot");
        ActionsF.xanaCode = new ActionsXanaCode("Fenetres/XanaCode", 0f, 0f, "xanaCode");
        ActionsF.reseauElectrique = new ActionsReseauElectrique("Fenetres/ReseauElectrique", 0f, 0f, "reseauElectrique");
        ActionsF.carthageElementZoom = new ActionsCarthageElementZoom("Fenetres/CarthageElementZoom", 0f, 0f, "carthageElementZoom");
        ActionsF.matAelita = new ActionsMatAelita("Fenetres/MatAelita", 0f, 0f, "matAelita");
        ActionsF.flecheLaser = new ActionsFlecheLaser("Fenetres/FlecheLaser", 0f, 0f, "flecheLaser");
        ActionsF.overbike = new ActionsOvervehicule("Fenetres/Overvehicule", 0f, 0f, "overbike");
        // les 4 premières cartes sont celles du scanner (la 0 va dans la transition), puis une carte de dévirtualisation et une carte com par guerrier
        for (int i = 0; i < 4; i++) new ActionsCarteScann("Fenetres/CarteScann", 0f, 0f, "carteScan" + i);
        ActionsCarteScann.listeScan[0].setTheParent();
        for (int i = 0; i < LyokoGuerrier.liste.Count; i++) new ActionsCarteScann("Fenetres/CarteScann", 0f, 0f, "carteDevirt" + i);
        for (int i = 0; i < LyokoGuerrier.liste.Count; i++) new ActionsComCarte("Fenetres/ComCarte", 0f, 0f, "comCarte" + i);
        for (int i = 0; i < 3; i++) new ActionsAnomalie("Fenetres/Anomalie", 0f, 0f, "anomalie" + i);
        new ActionsCombat("Fenetres/Combat", 0f, 0f, "combat");
        transporteur = new ActionsTransporteur("Fenetres/Transporteur", 0f, 0f, "transporteur");
        SpectreDeTour.fenetre = new ActionsXanaTerrestre("Fenetres/XanaTerrestre", 0f, 0f, "spectre");
        ActionsF.allActionsLoaded = true; ActionsF.firstLoadConfirmed = true; ActionsF.allCreated = true;

        Camps.xana.initialisation();
        GaugeVirtualObject.initialisation();
        SavedPreferences.chargeInGameScene();
        foreach (Tour t in Tour.liste)
            if (t.miniCarte) t.miniCarte.SetTour(t);
        if (interfaceBoutonsHaut) interfaceBoutonsHaut.initialisation();
        if (lyoko3D) lyoko3D.maj();
        if (miniCarteCrd) miniCarteCrd.camTargetRef = ActionsF.carteVirtuelle.camStrategicRTS.transform;

        // les héros commencent sur Lyoko si la partie le demande (Aelita seulement avec aelitaOnLyoko)
        if (SavedPreferences.lyokoOnStartup.toBool())
        {
            foreach (LyokoGuerrier LG in LyokoGuerrier.liste)
            {
                if (LG.nom == "william" || (LG.nom == "aelita" && !SavedPreferences.aelitaOnLyoko.toBool()))
                    continue;
                LyokoGuide.create(LG.nom, CRDManager.c("foret", "tour0"));
            }
        }
        // la carte virtuelle commence sur la forêt, où arrivent les héros
        ActionsF.carteVirtuelle.locstart(CRDManager.c("foret"), false);
        LyokoGuide.verifContinuelleON = true;
    }

    void Update()
    {
        GestionnaireCombat.updateTimers();
        if (VarG.modePause)
            return;
        GaugeVirtualObject.updateTimersFast();
        LyokoGuide.updateTimers();
        // les cartes com ouvertes suivent leur guide
        foreach (ActionsComCarte ac in ActionsComCarte.liste)
            ac.updateTimerFromLG();
        Camps.xana.updateTimer();
    }

    /// <summary>
    /// Opens the pause menu (the pause button of the scene).
    /// </summary>
    public void enablePause()
    {
        VarG.modePause = true;
        Time.timeScale = 0f; // plus rien ne bouge, guides compris
        menuPause.SetActive(true);
        MenuBase.initialisation(MenuBaseModes.pause);
    }

    public static void disablePause()
    {
        VarG.modePause = false;
        Time.timeScale = 1f;
        Instance.menuPause.SetActive(false);
    }

    public static void gameWin()
    {
        finPartie(string.Empty);
    }

    /// <summary>
    /// Ends the game on the results screen. perdu: the game is lost; abandon: the player quit it.
    /// </summary>
    public static void gameOver(string message, bool perdu, bool abandon = false)
    {
        finPartie(message);
    }

    static void finPartie(string message)
    {
        if (message != string.Empty)
            MSG.aff2(message);
        VarG.modePause = false;
        Time.timeScale = 1f;
        LyokoGuide.verifContinuelleON = false;
        Application.LoadLevelAsync("ResultsScene");
    }
}
