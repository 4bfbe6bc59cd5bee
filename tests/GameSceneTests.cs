/*
 * Runs the whole GameScene through EngineHost. Jeu.Charger loads the scene, EngineHost.Frames
 * advances 0.02 s frames, and EngineHost.Click or direct calls act on guides, com cards, scan
 * cards, anomaly windows, towers, missions and scene components. Results are read back from static
 * registries such as LyokoGuide.liste, ActionsComCarte.liste, VarG and MSG.dernierMessage, and
 * from UI texts through Jeu.Texte and Scenes.Screen. Each case reloads the scene first and ends
 * with Sans.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game scene of the example: its start, the guides, the windows, missions and the scene's
/// components, through GameScene as the scene joins it.
/// </summary>
public class GameSceneTests
{
    /// <summary>
    /// Finds a guide by name. The result is null when no guide of that name exists, as with aelita
    /// at the start.
    /// </summary>
    static LyokoGuide G(string nom) { return LyokoGuide.getByName(nom); }

    /// <summary>
    /// Shared closing check: EngineHost must have recorded no exception while the case ran.
    /// </summary>
    static void Sans()
    {
        Assert.Empty(EngineHost.exceptions);
    }

    // 1. le départ de la partie
    [Fact]
    public void LaPartieDemarreAvecSesFenetresEtSesHeros()
    {
        // After loading, the scene has five com cards, four scan cards, five devirtualization
        // cards and three anomaly windows.
        Jeu.Charger("GameScene", 5);
        Assert.Equal(5, ActionsComCarte.liste.Count);
        Assert.Equal(4, ActionsCarteScann.listeScan.Count);
        Assert.Equal(5, ActionsCarteScann.listeDevirt.Count);
        Assert.Equal(3, ActionsAnomalie.liste.Count);
        Assert.True(ActionsF.allCreated && GameScene.gCombat != null && Camps.xana != null);
        Assert.Equal(new List<string> { "odd", "ulrich", "yumi" }, VarG.virtliste);
        Assert.Null(G("aelita"));
        Assert.Equal(VarG.foret, G("odd").territoire);
        List<string> ecran = Scenes.Screen();
        Assert.Contains(ecran, l => l.StartsWith("guide: ulrich camp 1 in foret"));
        // The upper button opens the virtual map window within 15 frames, and the window lists the
        // forest's three warriors.
        EngineHost.Click("UpperButton_carteVirtuelle");
        EngineHost.Frames(15);
        Assert.Contains("window: carteVirtuelle", Scenes.Screen());
        Assert.Contains("territoire: sector foret : Odd Ulrich Yumi", Scenes.Screen());
        // Loading MenuScene leaves no window lines on screen.
        EngineHost.LoadScene("MenuScene");
        EngineHost.Frames(2);
        Assert.DoesNotContain(Scenes.Screen(), l => l.StartsWith("window:"));
        Sans();

        // une nouvelle partie repart de registres vides ; Aelita avec aelitaOnLyoko
        SavedPreferences.aelitaOnLyoko.currentValue = 1;
        EngineHost.LoadScene("GameScene");
        EngineHost.Frames(2);
        // With aelitaOnLyoko at 1, the new game has four guides and the Earth code becomes
        // mandatory.
        Assert.Equal(4, LyokoGuide.liste.Count);
        Assert.Equal(5, ActionsComCarte.liste.Count);
        Assert.True(LyokoGuerrier.codeTerreObligatoire);
        // With lyokoOnStartup at 0, the next load leaves both the guide list and virtliste empty,
        // even though aelitaOnLyoko is still 1.
        SavedPreferences.lyokoOnStartup.currentValue = 0;
        EngineHost.LoadScene("GameScene");
        EngineHost.Frames(2);
        Assert.Empty(LyokoGuide.liste);
        Assert.Empty(VarG.virtliste);
        Sans();
    }

    // 2. les guides
    [Fact]
    public void UnGuideSeCreeSousSonTerritoireEtSeRecycle()
    {
        Jeu.Charger("GameScene");
        // The follower counter starts at id. A kankrelat with two followers gets the IDs id + 2
        // and id + 3 and leaves the counter at id + 5.
        int id = VarG.IDuniqueSuiveur;
        LyokoGuide m = LyokoGuide.create("kankrelat", CRDManager.c("desert", "tour3"), 2);
        // The guide is parented to its territory and placed at the tower's local coordinates, 5
        // units above the ground.
        Assert.Equal(VarG.desert.transform, m.transform.parent);
        Assert.Equal(new Vector3(60, 5, -48), m.transform.localPosition);
        Assert.Equal(LgTypes.Monstre, m.lgType);
        Assert.Equal(0, m.camp);
        Assert.Equal(new List<int> { id + 2, id + 3 }, m.IDunitésEnPlus);
        Assert.Equal(id + 5, VarG.IDuniqueSuiveur);
        Assert.Equal("xana_3", m.Mcarte.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(GameScene.colorParameters.LGuideColorRed, m.GetComponent<LineRenderer>().startColor);
        LyokoGuide v = LyokoGuide.create("Overbike", CRDManager.c("desert"));
        Assert.Equal(LgTypes.Overv, v.lgType);
        Assert.Equal("overvehicule", v.Mpoint.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(GameScene.colorParameters.LGuideColorYellow, LyokoGuide.create("aelita", CRDManager.c("foret", "tour1")).GetComponent<LineRenderer>().startColor);
        // A new guide starts without gravity and fades in. After 70 frames it is fully opaque,
        // gravity is on, and it has settled from y 5 to 0.
        Assert.False(m.rvoController.gravity);
        EngineHost.Frames(70);
        Assert.Equal(1f, m.Mpoint.GetComponent<SpriteRenderer>().color.a);
        Assert.True(m.rvoController.gravity);
        Assert.Equal(0f, m.transform.localPosition.y, 3);

        // Entering a tower takes 55 frames here and switches the AI off.
        m.entrer_tour();
        EngineHost.Frames(55);
        Assert.True(m.INtour && !m.AI.enabled);
        // devirtualiser takes the guide out of LyokoGuide.liste, and within 70 frames its object
        // goes inactive.
        m.devirtualiser();
        Assert.DoesNotContain(m, LyokoGuide.liste);
        EngineHost.Frames(70);
        Assert.False(m.gameObject.activeSelf);
        // The next create call reuses that same object for another kind and territory. It clears
        // the followers and re-enables the AI and the trigger collider that the tower had
        // disabled.
        LyokoGuide f = LyokoGuide.create("frolion", CRDManager.c("banquise", "tour0"));
        Assert.Same(m, f);
        Assert.Equal(VarG.banquise, f.territoire);
        Assert.True(f.gameObject.activeSelf && f.IDunitésEnPlus.Count == 0);
        Assert.True(f.AI.enabled && f.triggerCollider.enabled); // sorti de la tour par la dévirtualisation
        Sans();
    }

    [Fact]
    public void LesTimersDUnGuide()
    {
        Jeu.Charger("GameScene", 70);
        LyokoGuide odd = G("odd"), yumi = G("yumi");
        // proximité : la tour 0 et les autres guides
        Assert.True(odd.proximité_tour_entrable);
        Assert.Equal(0, odd.id_UNIV_tourEntrable);
        // Odd starts close enough to enter tower 0, and yumi is within his range.
        Assert.Contains(yumi, odd.GetAllLgProx(LgTypes.LyokoGuerrier));
        // super vitesse : un tick qui a marché plus de 3 la vide de 3 ; à l'arrêt +1 par tick, la vitesse suit
        odd.setObjectif(VarG.foret.listeEmplacements[9]);
        float min = 100;
        // The gauge is read after every single frame so the lowest value between ticks is caught.
        // The x check confirms odd really moved.
        for (int i = 0; i < 15; i++) { EngineHost.Frames(1); min = Mathf.Min(min, odd.superVitesseJauge); }
        Assert.Equal(97, min);
        Assert.True(odd.transform.localPosition.x > -117);
        odd.deleteObjectif();
        // Standing still from 50, ten frames give 60, one per frame, without moving odd. At a
        // gauge of 60 the AI speed is 11.13.
        odd.set_superVitesse(50);
        Vector3 p = odd.transform.localPosition;
        EngineHost.Frames(10);
        Assert.Equal(p, odd.transform.localPosition);
        Assert.Equal(60, odd.superVitesseJauge);
        Assert.Equal(11.13f, odd.AI.speed, 3);
        // Moving odd to z 150 takes him out of tower range, and id_UNIV_tourEntrable becomes -99.
        odd.transform.localPosition = new Vector3(0, 0, 150);
        EngineHost.Frames(3);
        Assert.False(odd.proximité_tour_entrable);
        Assert.Equal(-99, odd.id_UNIV_tourEntrable);
        // regain de PV seulement dans la tour, jusqu'à 100 en normal
        yumi.PV = 40;
        EngineHost.Frames(20);
        Assert.Equal(40, yumi.PV);
        yumi.entrer_tour();
        EngineHost.Frames(60);
        Assert.True(yumi.INtour);
        Assert.True(yumi.PV > 40);
        EngineHost.Frames(100);
        Assert.Equal(100, yumi.PV);
        VarG.difficultyLEVEL = VarG.DIFFICULTY_LEVEL.LEVEL0;
        yumi.PV = 40;
        EngineHost.Frames(100);
        Assert.Equal(50, yumi.PV);
        // chute hors du sol : dévirtualisation d'un guerrier par devirtR
        G("ulrich").transform.localPosition = new Vector3(300, 0, 0);
        EngineHost.Frames(5);
        Assert.True(G("ulrich").enChute);
        EngineHost.Frames(220);
        Assert.Contains("ulrich", VarG.perdusliste);
        Assert.True(ActionsAnomalie.liste[0].isVisible());
        Assert.Equal("A warrior has been lost", MSG.dernierMessage);
        Assert.Equal("A warrior has been lost", Jeu.Texte("LigneMessage"));
        // un monstre qui tombe retourne au recyclage
        LyokoGuide k = LyokoGuide.create("kankrelat", CRDManager.c("foret", "tour5"));
        EngineHost.Frames(70);
        k.transform.localPosition = new Vector3(0, 0, 300);
        EngineHost.Frames(230);
        Assert.Contains(k, LyokoGuide.listeRecyclable);
        Sans();
    }

    [Fact]
    public void UnGuideEntreDansUneTourEnChangeEtSeBat()
    {
        Jeu.Charger("GameScene", 70);
        LyokoGuide odd = G("odd");
        ActionsComCarte.openFor("odd");
        EngineHost.Frames(15);
        ActionsComCarte cc = ActionsComCarte.getByID(ActionsComCarte.identifier("odd"));
        // entrer : 1 s de déplacement, puis le menu des actions
        odd.entrer_tour();
        Assert.True(odd.transitionTour && !odd.INtour);
        EngineHost.Frames(55);
        Assert.True(odd.INtour);
        Assert.True(cc.graph.menuSecondaire.gameObject.activeSelf && !cc.graph.menuPrincipal.gameObject.activeSelf);
        Assert.Equal("Leave the tower", Jeu.Texte("comCarte0_secondaire0"));
        // changer de territoire par la tour
        odd.changer_territoire();
        Assert.Equal(VarG.desert, odd.territoire);
        Assert.Equal(VarG.desert.transform, odd.transform.parent);
        odd.sortir_tour();
        EngineHost.Frames(55);
        Assert.False(odd.INtour);
        Assert.True(cc.graph.menuPrincipal.gameObject.activeSelf);
        Assert.Equal(10, odd.id_UNIV_tourEntrable);
        // dégâts jusqu'à la dévirtualisation (devirtR pour un guerrier, le recyclage pour un monstre)
        odd.recevoirDegats(30);
        Assert.Equal(70, odd.PV);
        Assert.True(cc.graph.carteanim.pertePV.activeSelf);
        odd.recevoirDegats(80);
        Assert.Equal(0, odd.PV);
        Assert.True(odd.devirtR_Started && odd.verif_Devirt());
        // 100 damage comes off follower 0, from 150 to 50, and the monster stays listed. With the
        // follower at 0 and the leader at 1 HP, 5 damage removes the monster.
        LyokoGuide k = LyokoGuide.create("kankrelat", CRDManager.c("desert"), 1);
        k.PVunitésEnPlus[0] = 150;
        k.recevoirDegats(100);
        Assert.Equal(50, k.PVunitésEnPlus[0]);
        Assert.Contains(k, LyokoGuide.liste);
        k.PVunitésEnPlus[0] = 0; k.PV = 1;
        k.recevoirDegats(5);
        Assert.DoesNotContain(k, LyokoGuide.liste);
        k = LyokoGuide.create("kankrelat", CRDManager.c("desert"), 1);
        k.PVunitésEnPlus[0] = 3; k.PV = 1;
        k.recevoirDegats(5); // le suiveur passe sous 0 : mort aussi
        Assert.DoesNotContain(k, LyokoGuide.liste);
        Sans();
    }

    [Fact]
    public void LesCodesDeLaTourEtLeClicSurUnGuide()
    {
        Jeu.Charger("GameScene", 70);
        LyokoGuide ulrich = G("ulrich");
        Tour t0 = Tour.getByID(0);
        ulrich.entrer_tour();
        EngineHost.Frames(55);
        // code Terre : pas dans une tour activée, sinon la matérialisation d'Aelita
        t0.activation = "xana";
        ulrich.agirTour(ActionTour.codeEarth);
        Assert.Equal("unavailable:tower active", MSG.dernierMessage);
        t0.activation = "lyoko";
        // With the tower back to lyoko and Aelita present, the Earth code shows the
        // materialization window and starts Aelita's devirtualization.
        LyokoGuide aelita = LyokoGuide.create("aelita", CRDManager.c("foret", "tour0"));
        ulrich.agirTour(ActionTour.codeEarth);
        Assert.True(ActionsF.matAelita.isVisible());
        Assert.True(aelita.devirtR_Started);
        // code Lyoko : désactive une tour de XANA
        t0.activation = "xana";
        ulrich.agirTour(ActionTour.codeLyoko);
        Assert.Equal(string.Empty, t0.activation);
        // Messages number towers from one, so ID 0 reads as tower 1.
        Assert.Equal("ulrich deactivates tower 1", MSG.dernierMessage);
        // récupérer les données
        ulrich.agirTour(ActionTour.retrieveData);
        Assert.True(ulrich.isRetrievingData);
        Assert.True(ActionsF.transition.isVisible());
        // détruire le secteur
        LyokoGuerrier.detruireTerritoirePossible = true;
        ulrich.agirTour(ActionTour.destroySector);
        EngineHost.Frames(300);
        LyokoGuerrier.detruireTerritoirePossible = false;
        Assert.True(VarG.foret.detruit && t0.isKo());
        Assert.Null(G("ulrich"));
        // The new ulrich in the desert is pointed at tower 0 by hand. That tower is down, so the
        // Lyoko code is refused.
        ulrich = LyokoGuide.create("ulrich", CRDManager.c("desert", "tour0"));
        ulrich.id_UNIV_tourEntrable = 0;
        ulrich.agirTour(ActionTour.codeLyoko);
        Assert.Equal("Impossible: the tower is down", MSG.dernierMessage);
        // cliquer un guide centre la carte dessus et ouvre sa carte com
        ulrich.OnMouseDownRaycast();
        Assert.Same(ulrich.transform, ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget);
        Assert.True(ulrich.hasComCarte());
        Assert.Equal(1, ActionsComCarte.getByID(ulrich.numero_Ca).etat);
        Sans();
    }

    // 3. les cartes com
    [Fact]
    public void UneCarteComSOuvreEtSesMenusDonnentDesOrdres()
    {
        Jeu.Charger("GameScene", 70);
        LyokoGuide odd = G("odd");
        // william gets no card. ulrich takes ID 0 and odd takes ID 1, leaving ID 2 free with an
        // empty name. A card is in state 1 while it opens.
        ActionsComCarte.openFor("william");
        ActionsComCarte.openFor("ulrich");
        ActionsComCarte.openFor("odd");
        ActionsComCarte cc = ActionsComCarte.getByID(1);
        Assert.Equal("odd", cc.nom);
        Assert.Same(odd, cc.guideCible);
        Assert.Equal(string.Empty, ActionsComCarte.getByID(2).nom);
        Assert.Equal(1, cc.etat);
        EngineHost.Frames(12);
        // After 12 frames the opening is over and the state is 2.
        Assert.Equal(2, cc.etat);
        Assert.Equal("Odd", cc.graph.carteanim.nomTXT.text);
        Assert.Equal("annexeCarteOpen", cc.graph.annexe.anim.currentState);
        Assert.Equal("Places", Jeu.Texte("comCarte1_principal0"));
        // Button names follow comCarte, the card ID, the menu name and an index. principal5 is
        // absent until strategies are available.
        Assert.Null(GameObject.Find("comCarte1_principal5"));
        Assert.Equal("deadly devirtualization", cc.graph.devirtMortelle.text);
        Assert.Equal("PV 100", cc.graph.carteanim.PVTXT.text);
        // lieux : le choix donne l'objectif, puis retour au menu principal
        EngineHost.Click("comCarte1_principal0");
        Assert.Equal("tour7", Jeu.Texte("comCarte1_secondaireD7"));
        EngineHost.Click("comCarte1_secondaireD7");
        Assert.Same(VarG.foret.listeEmplacements[7], odd.objectif);
        Assert.True(cc.graph.menuPrincipal.gameObject.activeSelf);
        EngineHost.Click("comCarte1_principal_croix");
        Assert.Null(odd.objectif);
        // stratégies seulement quand elles sont disponibles
        GameScene.strategiesAvailable = true;
        EngineHost.Frames(1);
        Assert.Equal("Strategies", Jeu.Texte("comCarte1_principal5"));
        GameScene.strategiesAvailable = false;
        // guerriers : les autres guerriers du territoire
        EngineHost.Click("comCarte1_principal1");
        Assert.Equal("Ulrich", Jeu.Texte("comCarte1_secondaire0"));
        Assert.Equal("Yumi", Jeu.Texte("comCarte1_secondaire1"));
        EngineHost.Click("comCarte1_secondaire1");
        Assert.Same(G("yumi"), odd.objectif);
        // actions près d'une tour : entrer
        EngineHost.Click("comCarte1_principal4");
        Assert.Equal("Enter the tower", Jeu.Texte("comCarte1_secondaire0"));
        // Entering takes 55 frames before Retrieve data appears. The secondary cross then cancels
        // the retrieval.
        odd.deleteObjectif();
        EngineHost.Click("comCarte1_secondaire0");
        Assert.True(odd.transitionTour);
        EngineHost.Frames(55);
        Assert.Equal("Retrieve data", Jeu.Texte("comCarte1_secondaire2"));
        EngineHost.Click("comCarte1_secondaire2");
        Assert.True(odd.isRetrievingData);
        EngineHost.Click("comCarte1_secondaire_croix");
        Assert.False(odd.isRetrievingData);
        // fermer libère la carte
        EngineHost.Click("comCarte1_fermer");
        Assert.Equal(3, cc.etat);
        EngineHost.Frames(12);
        Assert.Equal(string.Empty, cc.nom);
        Assert.Equal(-1, odd.identifier_CAudio());
        Sans();
    }

    [Fact]
    public void LeBlocDEtatLaJaugeEtLesActionsDUneCarteCom()
    {
        Jeu.Charger("GameScene", 70);
        LyokoGuide yumi = G("yumi");
        ActionsComCarte.openFor("yumi");
        EngineHost.Frames(12);
        ActionsComCarte cc = ActionsComCarte.getByID(0);
        // Paralysis shows the block and hides the main menu. When XANA control is also set, the
        // text switches to control, so control takes precedence while both hold.
        yumi.paralyser(true);
        EngineHost.Frames(1);
        Assert.True(cc.graph.bloc.activeSelf);
        Assert.Equal("yumi is paralysed", cc.graph.blocTXT.text);
        Assert.False(cc.graph.menuPrincipal.gameObject.activeSelf);
        LyokoGuerrier.getByName("yumi").controleXana = true;
        EngineHost.Frames(1);
        Assert.Equal("yumi is under XANA's control", cc.graph.blocTXT.text);
        LyokoGuerrier.getByName("yumi").controleXana = false;
        yumi.paralyser(false);
        EngineHost.Frames(1);
        Assert.False(cc.graph.bloc.activeSelf);
        Assert.True(cc.graph.menuPrincipal.gameObject.activeSelf);
        // la jauge de vitesse
        yumi.set_superVitesse(40);
        cc.updateTimerFromLG();
        Assert.Equal("40", cc.graph.carteanim.timerTxt.text);
        Assert.Equal(0.4f, cc.graph.carteanim.timerJauge.fillAmount, 3);
        // Aelita : la dévirtualisation mortelle en rouge
        SavedPreferences.aelitaOnLyoko.currentValue = 1;
        SavedPreferences.chargeInGameScene();
        LyokoGuide.create("aelita", CRDManager.c("foret", "tour2"));
        ActionsComCarte.openFor("aelita");
        ActionsComCarte ca = ActionsComCarte.getByID(1);
        Assert.Equal("deadly devirtualization!", ca.graph.devirtMortelle.text);
        Assert.Equal(Color.red, ca.graph.devirtMortelle.color);
        // infos d'attaque, actions 0, 2, 3
        cc.afficherBlocInfo(1);
        Assert.Equal("Double fan: two targets", cc.graph.infoAttaques.text);
        cc.effacerBlocInfo();
        Assert.False(cc.graph.infoAttaques.gameObject.activeSelf);
        // action0 starts the com gauge animation, and action2 enters the tower.
        EngineHost.Click(cc.nomFenetre + "_action0");
        Assert.Equal("comGaugeAnm", cc.graph.comGauges.currentState);
        EngineHost.Click(cc.nomFenetre + "_action2");
        Assert.True(yumi.transitionTour);
        EngineHost.Frames(55);
        Assert.True(yumi.INtour);
        Assert.True(cc.graph.menuSecondaire.gameObject.activeSelf);
        // Calling action2 again while inside takes yumi out after 55 frames.
        cc.action2();
        EngineHost.Frames(55);
        Assert.False(yumi.INtour);
        // action3 toggles only after btnaction3set has enabled it.
        cc.btnaction3set(true);
        EngineHost.Click(cc.nomFenetre + "_action3");
        Assert.True(cc.btnaction3ONOFF);
        // Gathering with card 1 makes it the main window and reports it on the message line.
        ActionsComCarte.organiserFenetres(1, true);
        Assert.Equal(1, ActionsComCarte.mainFenetre);
        Assert.Equal("Cards gathered", Jeu.Texte("LigneMessage"));
        Sans();
    }

    // 4. les cartes de scan et de dévirtualisation
    [Fact]
    public void LesCartesDeScanEtDeDevirtualisation()
    {
        Jeu.Charger("GameScene", 70);
        // Scan cards are numbered 0 to 3 in list order. Only card 0 is the transition card, and it
        // is placed under the transition window.
        for (int i = 0; i < 4; i++) Assert.Equal(i, ActionsCarteScann.listeScan[i].numero);
        Assert.Equal(4, ActionsCarteScann.listeDevirt[4].numero);
        Assert.True(ActionsCarteScann.listeScan[0].isTransitionCard && !ActionsCarteScann.listeScan[1].isTransitionCard);
        Assert.Same(ActionsF.transition.fGameObject.transform, ActionsCarteScann.listeScan[0].fGameObject.transform.parent);
        // une carte libre montre le guerrier une fois ouverte
        ActionsCarteScann.openDevirtFor(LyokoGuerrier.getByName("odd"));
        ActionsCarteScann.openDevirtFor(LyokoGuerrier.getByName("yumi"));
        ActionsCarteScann d0 = ActionsCarteScann.listeDevirt[0], d1 = ActionsCarteScann.listeDevirt[1];
        Assert.Equal(1, d0.etat);
        Assert.Equal("devirt rapide : yumi", MSG.dernierMessage);
        EngineHost.Frames(12);
        Assert.Equal("carteGraphVirt_devirt", d0.graph.anim.currentState);
        Assert.Equal("sbCharge_devirt", d0.graph.sbCharge.currentState);
        Assert.Equal("Odd", d0.graph.CarteChoixBase.nomTXT.text);
        Assert.Same(LyokoGuerrier.getByName("yumi"), d1.LGselect);
        // The charge bar is moved under the bottom bar.
        Assert.Same(ActionsF.barreBasse.transform, d0.graph.sbbarre.transform.parent);
        // Closing clears the selected warrior and the shown name once 12 frames have passed.
        d0.fermer();
        EngineHost.Frames(12);
        Assert.Null(d0.LGselect);
        Assert.Equal(string.Empty, d0.graph.CarteChoixBase.nomTXT.text);
        // le bouton du scanner
        ActionsCarteScann s1 = ActionsCarteScann.listeScan[1];
        s1.ouvrir();
        EngineHost.Frames(12);
        EngineHost.Click("carteScan1_scanner");
        Assert.NotEqual("carteGraphVirt_virt", s1.graph.anim.currentState); // sans guerrier choisi, rien
        s1.charger(LyokoGuerrier.getByName("ulrich"));
        EngineHost.Click("carteScan1_scanner");
        Assert.Equal("carteGraphVirt_virt", s1.graph.anim.currentState);
        // shutdown : hors de la liste, carte com fermée, combat fini
        LyokoGuide ulrich = G("ulrich");
        ActionsComCarte.openFor("ulrich");
        ulrich.en_combatEnAttente = true;
        // Shutting ulrich down for devirtualization removes him from virtliste, puts his card at
        // ID 0 into closing state 3, and clears his waiting-for-combat flag.
        ActionsCarteScann.shutdownLG_forDevirt(ulrich);
        Assert.DoesNotContain("ulrich", VarG.virtliste);
        Assert.Equal(3, ActionsComCarte.getByID(0).etat);
        Assert.False(ulrich.en_combatEnAttente);
        // razListe empties the scan list.
        ActionsCarteScann.razListe();
        Assert.Empty(ActionsCarteScann.listeScan);
        Sans();
    }

    // 5. les anomalies
    [Fact]
    public void LesAnomaliesSOuvrentLUneApresLAutre()
    {
        Jeu.Charger("GameScene");
        // The first report opens window 0 in state 1 and shows its message at once.
        ActionsAnomalie.executionMultiple("noEnergyToRecup");
        ActionsAnomalie a0 = ActionsAnomalie.liste[0];
        Assert.Equal(1, a0.etat);
        Assert.Equal("No energy to recover", Jeu.Texte("LigneMessage"));
        EngineHost.Frames(12);
        Assert.Equal("#1", a0.graph.titreTXT.text);
        // 62 frames after opening, or 1.24 s at 0.02 s a frame, the clock reads 00:01.
        EngineHost.Frames(50);
        Assert.Equal("00:01", a0.graph.timerTXT.text);
        ActionsAnomalie.executionMultiple("erreurSectorVirt");
        Assert.Equal("virtualization coordinate error: sector unavailable", MSG.dernierMessage);
        // Called without a report, it still opens the third window.
        ActionsAnomalie.executionMultiple();
        Assert.True(ActionsAnomalie.liste[2].isVisible());
        // toutes ouvertes : le rapport est perdu
        ActionsAnomalie.executionMultiple("noEnergyToRecup");
        Assert.Equal("virtualization coordinate error: sector unavailable", MSG.dernierMessage);
        // Closing stops the window's timer, and after 12 frames the clock reads 00:00 again.
        a0.fermer();
        EngineHost.Frames(12);
        Assert.False(a0.graph.timerActif);
        Assert.Equal("00:00", a0.graph.timerTXT.text);
        Sans();
    }

    // 6. code XANA, spectre, transporteur et combat
    [Fact]
    public void LesFenetresDuSpectreDuCodeXanaDuTransporteurEtDuCombat()
    {
        Jeu.Charger("GameScene");
        Tour t = Tour.getByID(3);
        t.activation = "xana";
        // On an active XANA tower, two calls create the specter and then reinforce it to power 2.
        // The window for tower ID 3 reads tower 4, and its charge bar is at 0.03.
        t.creer_renforcer_Spectre();
        t.creer_renforcer_Spectre();
        ActionsXanaTerrestre sp = SpectreDeTour.fenetre;
        Assert.Equal(1, sp.etat);
        Assert.Equal("XANA - tower 4\nSpecter state : active\nSpecter power : 2\nDamage threshold : 3", sp.graph.TXT.text);
        Assert.Equal(0.03f, sp.graph.sbcharge.fillAmount, 3);
        // annuler plays the end animation. Deactivating the tower for lyoko then closes the
        // window, which moves to state 3.
        sp.annuler();
        Assert.Equal("xana_spectreAnmEnd", sp.graph.anim.currentState);
        t.desactiver("lyoko");
        Assert.Equal(3, sp.etat);
        // code XANA : l'animation, le son, puis l'initiative
        ActionsF.xanaCode.ouvrir();
        Assert.Equal("xanaCodeAnm", ActionsF.xanaCode.graph.anm.currentState);
        EngineHost.Frames(12);
        Assert.Contains("[sound] sonXanaCode", EngineHost.log);
        // The initiative timer is stopped by hand so that closing the XANA code window can be seen
        // restarting it.
        Camps.xana.TInitiative.Stop();
        ActionsF.xanaCode.fermer();
        EngineHost.Frames(12);
        Assert.True(Camps.xana.TInitiative.IsRunning());
        // The transporter window is fully open, in state 2, after 12 frames.
        GameScene.transporteur.ouvrir();
        GameScene.transporteur.majAffichageTerritoires();
        EngineHost.Frames(12);
        Assert.Equal(2, GameScene.transporteur.etat);
        // A combat window closed right after opening is in state 3 and inactive 12 frames later.
        ActionsCombat c = ActionsCombat.liste[0];
        c.ouvrir();
        c.fermer();
        Assert.Equal(3, c.etat);
        EngineHost.Frames(12);
        Assert.False(c.fGameObject.activeSelf);
        Sans();
    }

    // 7. les missions
    [Fact]
    public void UneMissionSInitialiseEtSaDerniereEtapeGagne()
    {
        Jeu.Charger("GameScene");
        // Mission 5 opens Jeremie's journal and turns off William's mission, differentiated
        // virtualization and reboot, leaving William's costume at 0.
        MissionGestion.initMission();
        MissionGestion.definir(5);
        MissionGestion.additionalInit();
        Assert.Equal(1, ActionsF.journalJeremie.etat);
        Assert.False(VarG.william.missionDisponible || GameScene.diffVirtAvailable || ActionsF.reboot.dispo);
        Assert.Equal(0, VarG.william.costume);
        // Mission 12 gives Odd costume 1.
        MissionGestion.definir(12);
        MissionGestion.additionalInit();
        Assert.Equal(1, LyokoGuerrier.getByName("odd").costume);
        // The journal shows the text of the condition just added.
        MissionGestion.addCondition("c1", "Go to tower 2", "in the forest", 0, new List<string>());
        Assert.Equal("Go to tower 2", ActionsF.journalJeremie.conditionTexte.text);
        // With two conditions, the second conditionSuivante reaches condition 2 and logs the move
        // to the next step.
        MissionGestion.etapesTotal = 2;
        MissionGestion.initEtape();
        Assert.True(ActionsF.journalJeremie.planche.activeSelf);
        MissionGestion.conditionsTotal = 2;
        MissionGestion.conditionSuivante();
        MissionGestion.conditionSuivante();
        Assert.Equal(2, MissionGestion.conditionActuelle);
        Assert.Contains(">mission>transition", EngineHost.debugLog);
        // Two steps take the mission past etapesTotal 2. The next initEtape requests ResultsScene,
        // which loads at the start of a following frame, so three frames are enough.
        MissionGestion.etapeSuivante();
        MissionGestion.etapeSuivante();
        MissionGestion.initEtape();
        EngineHost.Frames(3);
        Assert.Equal("ResultsScene", Application.loadedLevelName);
        Sans();
    }

    // 8. les composants de la scène
    [Fact]
    public void LesComposantsDeLaScene()
    {
        Jeu.Charger("GameScene", 70);
        GaugeVirtualObject gvo = GameObject.Find("GaugeVirtualObject").GetComponent<GaugeVirtualObject>();
        // After 5 frames, a value of 3 shows as 3% with the sprite sps_gaugeL_2, and raz brings
        // the text back to 0%.
        gvo.UpdateJaugesValue(3);
        EngineHost.Frames(5);
        Assert.Equal("3%", gvo.pourcentage.text);
        Assert.Equal("sps_gaugeL_2", gvo.gauges.sprite.name);
        gvo.raz();
        Assert.Equal("0%", gvo.pourcentage.text);
        Object.Destroy(gvo.gameObject); // une jauge détruite quitte la liste du timer commun
        EngineHost.Frames(3);
        Assert.DoesNotContain(gvo, GaugeVirtualObject.liste);
        Sans();
        // The minimap label of tower ID 15 reads 06 and tower.
        Tour t = Tour.getByID(15);
        Assert.Equal("06", t.miniCarte.TXTNum.text);
        Assert.Equal("tower", t.miniCarte.TXTWord.text);
        // Upkeep energy received from XANA's manager turns the minimap red, and mettreKo turns it
        // grey.
        t.energieProfile.recevoir(Camps.xana.energieMANAGER, DepensesEnergetiques.tour.maintien);
        Assert.Equal("red", t.miniCarte.GetComponent<SpriteRenderer>().sprite.name);
        t.mettreKo();
        Assert.Equal("grey", t.miniCarte.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Virtual map", Jeu.Texte("UpperButton_carteVirtuelle"));
        LyokoGuide odd = G("odd");
        ActionsF.carteVirtuelle.ouvrir();
        // Two frames after the map centers on odd, crdX reads -0120, signed and padded to four
        // digits.
        ActionsF.carteVirtuelle.centrer(odd);
        EngineHost.Frames(2);
        Assert.Equal("-0120", GameObject.Find("crdX").GetComponent<Text>().text);
        // la cible est sur le guide centré, la ligne va à son objectif jusqu'à la fin du centrage
        ObjectiveLine ol = GameScene.Instance.objectiveLine;
        odd.setObjectif(Tour.getByID(3));
        EngineHost.Frames(1);
        Assert.True(ol.lr.enabled);
        Assert.Contains(Scenes.Screen(), l => l.StartsWith("objective line: "));
        Assert.Contains("target: lyokoGuide_odd", Scenes.Screen());
        // The objective line ends 5 units above the tower's position.
        Assert.Equal(Tour.getByID(3).transform.position + new Vector3(0, 5, 0), ol.lr.GetPosition(1));
        odd.deleteObjectif();
        EngineHost.Frames(1);
        Assert.False(ol.lr.enabled);
        // Stopping the centering hides the line's object.
        ActionsF.carteVirtuelle.stopCentrage();
        Assert.False(ol.gameObject.activeSelf);
        // The target effect is parented to the centered guide, and endAnim plays FXblipLife.
        TargetFX fx = GameScene.Instance.targetFX;
        Assert.Same(odd.transform, fx.transform.parent);
        fx.endAnim();
        Assert.Equal("FXblipLife", fx.MainAnim.currentState);
        // maj hides the 3D desert once that territory is destroyed.
        VarG.desert.detruit = true;
        GameScene.Instance.lyoko3D.maj();
        Assert.False(GameScene.Instance.lyoko3D.desert.activeSelf);
        // qualité : textures, effets, images et matériaux des guides
        OptimizationManager om = GameObject.Find("OptimizationManager").GetComponent<OptimizationManager>();
        Assert.True(om.colorCorrection.enabled);
        // One frame after quality 0 is set, the virtual map uses the SD render texture, colour
        // correction is off, and guides get the default sprite material.
        QualitySettings.SetQualityLevel(0);
        EngineHost.Frames(1);
        Assert.Same(om.rTex_vmapSD, ActionsF.carteVirtuelle.graph.rawImageVmap.texture);
        Assert.False(om.colorCorrection.enabled);
        Assert.Same(GameScene.defaultSpriteMaterial, odd.Mcarte.GetComponent<SpriteRenderer>().sharedMaterial);
        // A procedure without a name reports that it is unavailable.
        new GestionnaireProcedures().msg_pas_init_sansNom();
        Assert.Equal("procedure unavailable", MSG.dernierMessage);
        // SetAll with a territory, two numbers and a tower makes the virtualization data complete,
        // and raz empties it again.
        GestionnaireVirtData vd = new GestionnaireVirtData();
        vd.SetAll(VarG.foret, 3, 4, t);
        Assert.True(vd.isComplete());
        vd.raz();
        Assert.False(vd.isComplete());
        Sans();
    }
}
