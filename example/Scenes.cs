/*
 * Builds each scene in code by creating GameObjects and filling the script fields they read, then
 * registers the three builders with EngineHost under scene names. Small helpers (Obj, Txt, Btn,
 * Lien, Cam) create the objects. Sons and EventSystemObj are shared by all three scenes. The game
 * scene is built in a fixed order: GameScene, then territories and towers, then ComposantsJeu,
 * which finds those towers, then the pause menu, and last TouchesEtRendu, which looks up the
 * EventSystem by name. Screen reads the running scene back as text lines: clickable objects with
 * their labels, leftover texts, images, windows, guides, active towers and markers, gui labels and
 * the last message.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// The scenes, built in code as loading them would: just the objects and the inspector fields
/// that the scripts read. Registered by name for the host and the tests.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Method groups are passed, so each scene is built only when its delegate is invoked, not
        // here.
        EngineHost.RegisterScene("MenuScene", MenuScene);
        EngineHost.RegisterScene("GameScene", GameSceneObjects);
        EngineHost.RegisterScene("ResultsScene", ResultsScene);
    }

    /// <summary>
    /// SetParent with worldPositionStays false keeps the local position relative to the parent.
    /// Objects created inactive do not get Awake or OnEnable until they are activated.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static Text Txt(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// The label Text takes the object's name as its text. Because Button handles pointer clicks,
    /// Screen lists it as a clickable object with that label.
    /// </summary>
    static Button Btn(string name, Transform parent, UnityAction action)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Text>().text = name;
        Button b = go.AddComponent<Button>();
        b.onClick.AddListener(action);
        return b;
    }

    /// <summary>
    /// TouchesEtRendu finds this object by the name "EventSystem", so the name must stay as it is.
    /// </summary>
    static void EventSystemObj()
    {
        GameObject es = Obj("EventSystem");
        es.AddComponent<EventSystem>();
        es.AddComponent<StandaloneInputModuleCustom>();
    }

    /// <summary>
    /// The clips are empty AudioClips that carry only a name, so whatever reads them can still tell
    /// which sound was chosen.
    /// </summary>
    static void Sons()
    {
        BanqueSonore bs = Obj("BanqueSonore").AddComponent<BanqueSonore>();
        bs.sourceMusic = Obj("sourceMusic", bs.transform).AddComponent<AudioSource>();
        bs.sourceBruitagesMenu = Obj("sourceBruitagesMenu", bs.transform).AddComponent<AudioSource>();
        bs.sourceSuperC = Obj("sourceSuperC", bs.transform).AddComponent<AudioSource>();
        bs.musicMenuScene = new AudioClip { name = "musicMenuScene" };
        bs.sonMenuBtnSelect = new AudioClip { name = "sonMenuBtnSelect" };
        bs.sonMenuBtnRetour = new AudioClip { name = "sonMenuBtnRetour" };
        bs.sonMenuBtnOptionSelect = new AudioClip { name = "sonMenuBtnOptionSelect" };
        bs.sonResultReussi = new AudioClip { name = "sonResultReussi" };
        bs.sonXanaCode = new AudioClip { name = "sonXanaCode" };
        bs.bruitSuperC = new AudioClip { name = "bruitSuperC" };
    }

    /// <summary>
    /// The menu's base object: its lines (one object per id, named "Line<id>"), description box and
    /// filters, under the base or under the panel t. The main menu adds its credits, other-game
    /// panel and circle image.
    /// </summary>
    static MenuBase Menu(int[] ids, Transform t = null)
    {
        MenuBase mb = Obj("MenuBase").AddComponent<MenuBase>();
        // With no panel given, all the parts go under the MenuBase object itself.
        if (t == null) t = mb.transform;
        mb.RAWimg = Obj("RawImage", t).AddComponent<RawImage>();
        mb.Descr = Txt("Description", t);
        FiltreTransition ft = Obj("FiltreTransition", t).AddComponent<FiltreTransition>();
        ft.image = ft.gameObject.AddComponent<Image>();
        mb.filtreTransitionLoad = ft;
        mb.filtreChargementLOAD = Obj("FiltreChargement", t).AddComponent<FiltreChargement>();
        mb.flagSelection = Obj("flagSelection", t);
        mb.MainMenu3D = Obj("MainMenu3D", t);
        // Lines are added to listeButtonLines in the order of ids. For example, id 20 gives an
        // object named "Line20" whose ButtonLine id is 20.
        foreach (int id in ids)
        {
            GameObject l = Obj("Line" + id, t);
            l.AddComponent<Text>();
            ButtonLine bl = l.AddComponent<ButtonLine>();
            bl.id = id;
            mb.listeButtonLines.Add(bl);
        }
        return mb;
    }

    static void MenuScene()
    {
        EventSystemObj();
        Sons();
        // Twenty-one lines: ids 0 to 13 and 20 to 26.
        MenuBase mb = Menu(new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 20, 21, 22, 23, 24, 25, 26 });
        Transform t = mb.transform;
        mb.cercleImage = Obj("cercleImage", t).AddComponent<Image>();
        MenuCredits mc = Obj("Credits", t).AddComponent<MenuCredits>();
        mc.createdBy = Txt("createdBy", mc.transform);
        mc.basedOn = Txt("basedOn", mc.transform);
        mc.thanksBeta = Txt("thanksBeta", mc.transform);
        mc.thanksTranslators = Txt("thanksTranslators", mc.transform);
        mc.thanksAnonymous = Txt("thanksAnonymous", mc.transform);
        mc.thanksSpecial = Txt("thanksSpecial", mc.transform);
        mb.graphCreditsLoad = mc;
        MenuInsideOtherGame og = Obj("AutreJeu", t).AddComponent<MenuInsideOtherGame>();
        og.gameMiniature = Obj("gameMiniature", og.transform).AddComponent<Image>();
        og.gameScreen = Obj("gameScreen", og.transform).AddComponent<Image>();
        og.gameName = Txt("gameName", og.transform);
        og.gameSubName = Txt("gameSubName", og.transform);
        og.gameDescription = Txt("gameDescription", og.transform);
        og.gameNews = Lien("gameNews", og.transform);
        og.gameSocial = Lien("gameSocial", og.transform);
        og.gameTrailer = Lien("gameTrailer", og.transform);
        // The lambda reads MenuBase.Instance at click time, not at build time. The previous button
        // passes true and the next button passes false.
        Btn("imagePrecedente", og.transform, () => MenuBase.Instance.changeImage(true));
        Btn("imageSuivante", og.transform, () => MenuBase.Instance.changeImage(false));
        mb.graphInsideOGLoad = og;
        // Static MenuBase methods are bound directly as listeners.
        Btn("missionsPrecedentes", t, MenuBase.missionsPrecedentes);
        Btn("missionsSuivantes", t, MenuBase.missionsSuivantes);
    }

    static ButtonOtherGame Lien(string name, Transform parent)
    {
        GameObject go = Obj(name, parent);
        ButtonOtherGame b = go.AddComponent<ButtonOtherGame>();
        b.texte = go.AddComponent<Text>();
        return b;
    }

    /// <summary>
    /// The game scene: GameScene first (its Start runs first), the five territories with their
    /// ground, towers 0 to 40 and places, the pause button and the pause menu.
    /// </summary>
    static void GameSceneObjects()
    {
        GameScene gs = Obj("GameScene").AddComponent<GameScene>();
        EventSystemObj();
        Sons();
        gs.conteneurFenetres = Obj("Fenetres").transform;
        gs.barreBasse = Obj("BarreBasse");
        gs.conteneurCartesCombat = Obj("CartesCombat").transform;
        gs.ligneMessage = Txt("LigneMessage", null);
        // Two separate materials are created from the default sprite shader and the additive
        // sprite shader.
        gs.spriteMaterial = new Material(Shader.Find("Sprites/Default")) { name = "spriteMaterial" };
        gs.spriteAdditiveMaterial = new Material(Shader.Find("Sprites/Additive")) { name = "spriteAdditiveMaterial" };
        string[] noms = { "foret", "desert", "banquise", "montagne", "carthage" };
        for (int id = 0; id < noms.Length; id++)
        {
            GameObject go = Obj(noms[id]);
            // Each territory gets its own layer: foret 8, desert 9, banquise 10, montagne 11,
            // carthage 12.
            go.layer = 8 + id;
            // Territories sit 1000 units apart along x, so carthage is at x 4000.
            go.transform.localPosition = new Vector3(1000 * id, 0, 0);
            Territoire ter = go.AddComponent<Territoire>();
            ter.Id = id; ter.Nom = noms[id];
            // The ground box is 400 by 400 with a height of 1, centred at y -0.5, so its top face
            // is at local y 0, where the towers stand.
            BoxCollider sol = Obj("sol", go.transform).AddComponent<BoxCollider>();
            sol.center = new Vector3(0, -0.5f, 0);
            sol.size = new Vector3(400, 1, 400);
            // The first four territories get ten towers each, and carthage gets one, for 41 towers
            // in all.
            int nbTours = id < 4 ? 10 : 1;
            for (int k = 0; k < nbTours; k++)
            {
                // The object name uses the universal id id*10+k, while nom uses only k. For
                // example, desert (1) tower 3 is object "tour13" with nom "tour3".
                Tour tour = Obj("tour" + (id * 10 + k), go.transform).AddComponent<Tour>();
                tour.nom = "tour" + k;
                tour.ID_universel = id * 10 + k; tour.ID_de_secteur = k; tour.type_secteur = id;
                // A passage leads to the same k in the next of the four territories, cycling. For
                // example, banquise (2) tower 7 gives ((3)%4)*10+7 = 37, and montagne (3) tower 7
                // gives 7. Carthage's tower gives 0.
                tour.passageVers = id < 4 ? ((id + 1) % 4) * 10 + k : 0;
                // Towers form a grid of five columns and two rows. x runs from -120 to 120 in
                // steps of 60, and z is -40 for k below 5, otherwise 40. For example, k 7 gives x
                // 0, z 40.
                tour.transform.localPosition = new Vector3((k % 5) * 60 - 120, 0, (k / 5) * 80 - 40);
                ter.listeEmplacements.Add(tour);
            }
            if (id == 4)
            {
                // Carthage's five places follow its tower in listeEmplacements, at z 60 and x -75,
                // -25, 25, 75, 125.
                string[] lieux = { "clef1", "clef2", "clef3", "sortieLabyrinthe", "tour1" };
                for (int k = 0; k < lieux.Length; k++)
                {
                    LyokoElement lieu = Obj(lieux[k], go.transform).AddComponent<LyokoElement>();
                    lieu.nom = lieu.nomTraduit = lieux[k];
                    lieu.transform.localPosition = new Vector3(k * 50 - 75, 0, 60);
                    ter.listeEmplacements.Add(lieu);
                }
            }
        }
        // This must come after the tower loop, because ComposantsJeu finds the towers by searching
        // the scene.
        ComposantsJeu(gs);
        Btn("BoutonPause", null, () => GameScene.Instance.enablePause());
        // the pause menu's base stays active so that its Start runs; GameScene shows and hides its panel
        gs.menuPause = Obj("MenuPause");
        // Thirteen lines: ids 0 to 5 and 20 to 26. The MenuBase object itself is created at the
        // root, while its lines and other parts go under MenuPause.
        Menu(new int[] { 0, 1, 2, 3, 4, 5, 20, 21, 22, 23, 24, 25, 26 }, gs.menuPause.transform);
        // This runs last because it looks up the EventSystem created at the start of this builder.
        TouchesEtRendu();
    }

    /// <summary>
    /// Touches and render mode: the detective on the scene's input module, two markers, the map's
    /// render camera (forwarder and buffer control, drawing into the texture) and the toggle with
    /// its render plane group.
    /// </summary>
    static void TouchesEtRendu()
    {
        ClickAndTouchDetective ctd = Obj("ClickAndTouchDetective").AddComponent<ClickAndTouchDetective>();
        // GameObject.Find only returns active objects, so this relies on the EventSystem having
        // been created active.
        ctd.inputModule = GameObject.Find("EventSystem").GetComponent<StandaloneInputModuleCustom>();
        for (int i = 1; i <= 2; i++)
        {
            GameObject m = Obj("Marqueur" + i);
            // Each marker gets its own Standard material, so their colours can differ. Screen
            // reports each marker's colour.
            m.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = "marqueur" };
            m.AddComponent<BoxCollider>();
            m.AddComponent<RayTestMarker>();
        }
        // built inactive, so that OnEnable finds the fields set, as a loaded scene does
        GameObject cam = Obj("CameraRendu", null, false);
        cam.AddComponent<RaycastForwarder>();
        RenderBufferControl rbc = cam.AddComponent<RenderBufferControl>();
        rbc.cam = cam.GetComponent<Camera>();
        // 1280 by 720 with a 24-bit depth buffer.
        rbc.renderTexture = new RenderTexture(1280, 720, 24) { name = "renduCarte" };
        cam.SetActive(true);
        RenderModeToggle rmt = Obj("RenderModeToggle").AddComponent<RenderModeToggle>();
        rmt.controller = rbc;
        rmt.renderPlaneGroup = Obj("PlansRendu");
    }

    /// <summary>
    /// The game scene's components: a mini card per tower, the map's coordinates, the objective
    /// line, the target effect, the 3D Lyoko, the top buttons, the gauge and the quality manager
    /// with its cameras, render textures and effects.
    /// </summary>
    static void ComposantsJeu(GameScene gs)
    {
        // Only active towers are found; every tower here is built active, so each of the 41 gets a
        // card. The cards themselves start inactive.
        foreach (Tour tour in Object.FindObjectsOfType<Tour>())
        {
            MiniCarteTour mct = Obj("miniCarte", tour.transform, false).AddComponent<MiniCarteTour>();
            mct.gameObject.AddComponent<SpriteRenderer>();
            mct.TXTWord = Txt("mot", mct.transform);
            mct.TXTNum = Txt("num", mct.transform);
            tour.miniCarte = mct;
        }
        MiniCarteCrd crd = Obj("MiniCarteCrd").AddComponent<MiniCarteCrd>();
        crd.TXTWord = Txt("crdMot", crd.transform);
        crd.TXTNum_X = Txt("crdX", crd.transform);
        crd.TXTNum_Z = Txt("crdZ", crd.transform);
        gs.miniCarteCrd = crd;
        // Built inactive, so the objective line does not show until something activates it.
        ObjectiveLine ol = Obj("ObjectiveLine", null, false).AddComponent<ObjectiveLine>();
        ol.lr = ol.gameObject.AddComponent<LineRenderer>();
        gs.objectiveLine = ol;
        TargetFX fx = Obj("TargetFX").AddComponent<TargetFX>();
        fx.MainAnim = fx.gameObject.AddComponent<Animator>();
        gs.targetFX = fx;
        Lyoko3D l3 = Obj("Lyoko3D").AddComponent<Lyoko3D>();
        l3.carthage = Obj("carthage3D", l3.transform);
        l3.montagne = Obj("montagne3D", l3.transform);
        l3.desert = Obj("desert3D", l3.transform);
        l3.foret = Obj("foret3D", l3.transform);
        l3.banquise = Obj("banquise3D", l3.transform);
        gs.lyoko3D = l3;
        InterfaceBoutonsHaut ibh = Obj("InterfaceBoutonsHaut").AddComponent<InterfaceBoutonsHaut>();
        // Each row is a key and a window name. GetLength(0) gives 4 rows.
        string[,] boutons = { { "vmap", "carteVirtuelle" }, { "superscan", "superscan" }, { "scanner", "transition" }, { "journal", "journalJeremie" } };
        for (int i = 0; i < boutons.GetLength(0); i++)
        {
            // The object is named after the window, for example "UpperButton_journalJeremie", with
            // the key "journal".
            UpperButton ub = Obj("UpperButton_" + boutons[i, 1], ibh.transform).AddComponent<UpperButton>();
            ub.cle = boutons[i, 0]; ub.fenetre = boutons[i, 1];
            ub.label = ub.gameObject.AddComponent<Text>();
            ibh.buttons.Add(ub);
        }
        gs.interfaceBoutonsHaut = ibh;
        GaugeVirtualObject gvo = Obj("GaugeVirtualObject").AddComponent<GaugeVirtualObject>();
        gvo.gauges = gvo.gameObject.AddComponent<Image>();
        gvo.pourcentage = Txt("jaugePourcentage", gvo.transform);
        OptimizationManager om = Obj("OptimizationManager").AddComponent<OptimizationManager>();
        // The render textures come in pairs: SD at 256 and HD at 1024, plus three superscan levels
        // at 128, 512 and 1024. All use a 16-bit depth buffer.
        om.rTex_vmapSD = new RenderTexture(256, 256, 16) { name = "vmapSD" };
        om.rTex_vmapHD = new RenderTexture(1024, 1024, 16) { name = "vmapHD" };
        om.rTex_superscanLow = new RenderTexture(128, 128, 16) { name = "superscanLow" };
        om.rTex_superscanNormal = new RenderTexture(512, 512, 16) { name = "superscanNormal" };
        om.rTex_superscanHigh = new RenderTexture(1024, 1024, 16) { name = "superscanHigh" };
        om.rTex_lgSD = new RenderTexture(256, 256, 16) { name = "lgSD" };
        om.rTex_lgHD = new RenderTexture(1024, 1024, 16) { name = "lgHD" };
        om.rTex_lyokoMapSD = new RenderTexture(256, 256, 16) { name = "lyokoMapSD" };
        om.rTex_lyokoMapHD = new RenderTexture(1024, 1024, 16) { name = "lyokoMapHD" };
        // Each render camera starts drawing into the HD or normal texture of its set.
        om.RTCamVmap = Cam("RTCamVmap", om.rTex_vmapHD, typeof(UnityStandardAssets.ImageEffects.CameraMotionBlur), typeof(UnityStandardAssets.ImageEffects.BloomOptimized));
        om.RTCamSuperscan = Cam("RTCamSuperscan", om.rTex_superscanNormal, typeof(UnityStandardAssets.ImageEffects.Bloom), typeof(UnityStandardAssets.ImageEffects.BlurOptimized));
        // The locator's texture is held only by its camera, not by a field of the manager.
        om.RTCamLocator = Cam("RTCamLocator", new RenderTexture(256, 256, 16) { name = "locator" }, typeof(UnityStandardAssets.ImageEffects.Bloom), typeof(UnityStandardAssets.ImageEffects.Antialiasing));
        om.RTCam_LG_virt = Cam("RTCam_LG_virt", om.rTex_lgHD, typeof(UnityStandardAssets.ImageEffects.Antialiasing));
        // Both LG cameras draw into the same lgHD texture.
        om.RTCam_LG_virtComplete = Cam("RTCam_LG_virtComplete", om.rTex_lgHD);
        om.RTCamLyokoMap = Cam("RTCamLyokoMap", om.rTex_lyokoMapHD, typeof(UnityStandardAssets.ImageEffects.Antialiasing));
        // With a null target, the main camera draws to the screen. Its two effects are then read
        // back into the manager's fields.
        GameObject main = Cam("MainCamera", null, typeof(UnityStandardAssets.ImageEffects.ColorCorrectionCurves), typeof(UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration));
        om.colorCorrection = main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>();
        om.vignette = main.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
    }

    static GameObject Cam(string name, RenderTexture rt, params System.Type[] effets)
    {
        GameObject go = Obj(name);
        go.AddComponent<Camera>().targetTexture = rt;
        // Effect components are added in the order they are given.
        foreach (System.Type t in effets) go.AddComponent(t);
        return go;
    }

    static void ResultsScene()
    {
        Sons();
        EventSystemObj();
        Results r = Obj("Results").AddComponent<Results>();
        FiltreTransition ft = Obj("FiltreTransition", r.transform).AddComponent<FiltreTransition>();
        ft.image = ft.gameObject.AddComponent<Image>();
        r.filtreTransition = ft;
        r.titre = Txt("titre", r.transform);
        r.partieType = Txt("partieType", r.transform);
        r.resultats = Txt("resultats", r.transform);
        // Btn returns the Button, and GetComponent fetches the label Text that Btn added, whose
        // text is "recommencer". btnToRestart is bound to this Results instance.
        r.recommencer = Btn("recommencer", r.transform, r.btnToRestart).GetComponent<Text>();
        r.retourMenu = Btn("retourMenu", r.transform, r.btnToMenu).GetComponent<Text>();
        r.DNA = Obj("DNA", r.transform).AddComponent<Animator>();
    }

    /// <summary>
    /// The menu's pictures: the circle image and the other game's miniature, by sprite name.
    /// </summary>
    static void Images(List<string> lignes)
    {
        // Only active objects named cercleImage or gameMiniature that have a sprite are reported,
        // as "name: sprite".
        foreach (GameObject go in EngineHost.SceneObjects())
        {
            Image im = go.GetComponent<Image>();
            if (im != null && im.sprite != null && go.activeInHierarchy && (go.name == "cercleImage" || go.name == "gameMiniature"))
                lignes.Add(go.name + ": " + im.sprite.name);
        }
    }

    /// <summary>
    /// What the screen shows: the clickable objects with their labels, the other texts, the open
    /// windows, the guides on the map and the message line.
    /// </summary>
    public static List<string> Screen()
    {
        List<string> lignes = new List<string>();
        // Texts already printed under a clickable object are recorded here, so the second pass
        // does not repeat them.
        HashSet<Text> vus = new HashSet<Text>();
        foreach (GameObject go in EngineHost.SceneObjects())
        {
            // Any active object with a component that handles pointer clicks counts as clickable.
            if (!go.activeInHierarchy || go.GetComponent<IPointerClickHandler>() == null) continue;
            StringBuilder sb = new StringBuilder();
            // GetComponentsInChildren skips inactive children by default and includes the object's
            // own Text.
            foreach (Text tx in go.GetComponentsInChildren<Text>())
            {
                vus.Add(tx);
                // Empty texts are skipped and the others are joined with " | ". For example,
                // labels "A", "" and "B" give "[name] A | B". A clickable object with no text
                // still gets the line "[name] ".
                if (tx.text != string.Empty) sb.Append(sb.Length > 0 ? " | " : string.Empty).Append(tx.text);
            }
            lignes.Add("[" + go.name + "] " + sb);
        }
        foreach (GameObject go in EngineHost.SceneObjects())
        {
            Text tx = go.GetComponent<Text>();
            // LigneMessage is left out because the message is reported at the end from MSG. Texts
            // under a Territoire, such as the towers' mini cards, are left out because they are
            // reported in the tower lines.
            if (tx != null && go.activeInHierarchy && !vus.Contains(tx) && tx.text != string.Empty && go.name != "LigneMessage" && go.GetComponentInParent<Territoire>() == null)
                lignes.Add(go.name + ": " + tx.text);
        }
        Images(lignes);
        foreach (ActionsF f in ActionsF.liste)
            if (f.isVisible() && f.fGameObject) lignes.Add("window: " + f.nomFenetre + (f.etat == 1 ? " (opening)" : string.Empty));
        foreach (LyokoGuide lg in LyokoGuide.liste)
            if (lg && lg.gameObject.activeSelf)
                lignes.Add("guide: " + lg.nom + " camp " + lg.camp + " in " + lg.territoire.Nom + " at " + lg.transform.localPosition + " PV " + lg.PV);
        foreach (Tour t in Tour.getListeToursActives())
            lignes.Add("tower " + t.ID_universel + " (" + Territoire.getByID(t.type_secteur).Nom + " " + t.miniCarte.TXTNum.text + ") held by " + t.activation + ", mini card " + t.miniCarte.GetComponent<SpriteRenderer>().sprite.name);
        foreach (ObjectiveLine ol in Object.FindObjectsOfType<ObjectiveLine>())
            if (ol.lr.enabled) lignes.Add("objective line: " + ol.lr.GetPosition(0) + " to " + ol.lr.GetPosition(1));
        foreach (TargetFX fx in Object.FindObjectsOfType<TargetFX>())
            if (fx.targetType) lignes.Add("target: " + fx.targetType.name);
        foreach (RayTestMarker r in Object.FindObjectsOfType<RayTestMarker>())
            lignes.Add("marker: " + r.name + " " + r.GetComponent<MeshRenderer>().material.color);
        foreach (string g in EngineHost.guiLabels) lignes.Add("[gui] " + g);
        // The message line always comes last.
        if (MSG.dernierMessage != string.Empty) lignes.Add("message: " + MSG.dernierMessage);
        return lignes;
    }
}
