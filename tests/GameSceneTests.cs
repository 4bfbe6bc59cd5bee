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
    static LyokoGuide G(string nom) { return LyokoGuide.getByName(nom); }

    static void Sans()
    {
        Assert.Empty(EngineHost.exceptions);
    }

    // 1. le départ de la partie
    [Fact]
    public void LaPartieDemarreAvecSesFenetresEtSesHeros()
    {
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
        EngineHost.Click("UpperButton_carteVirtuelle");
        EngineHost.Frames(15);
        Assert.Contains("window: carteVirtuelle", Scenes.Screen());
        Sans();

        // une nouvelle partie repart de registres vides ; Aelita avec aelitaOnLyoko
        SavedPreferences.aelitaOnLyoko.currentValue = 1;
        EngineHost.LoadScene("GameScene");
        EngineHost.Frames(2);
        Assert.Equal(4, LyokoGuide.liste.Count);
        Assert.Equal(5, ActionsComCarte.liste.Count);
        Assert.True(LyokoGuerrier.codeTerreObligatoire);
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
        int id = VarG.IDuniqueSuiveur;
        LyokoGuide m = LyokoGuide.create("kankrelat", CRDManager.c("desert", "tour3"), 2);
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
        Assert.False(m.rvoController.gravity);
        EngineHost.Frames(70);
        Assert.Equal(1f, m.Mpoint.GetComponent<SpriteRenderer>().color.a);
        Assert.True(m.rvoController.gravity);
        Assert.Equal(0f, m.transform.localPosition.y, 3);

        m.devirtualiser();
        Assert.DoesNotContain(m, LyokoGuide.liste);
        EngineHost.Frames(70);
        Assert.False(m.gameObject.activeSelf);
        LyokoGuide f = LyokoGuide.create("frolion", CRDManager.c("banquise", "tour0"));
        Assert.Same(m, f);
        Assert.Equal(VarG.banquise, f.territoire);
        Assert.True(f.gameObject.activeSelf && f.IDunitésEnPlus.Count == 0);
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
        Assert.Contains(yumi, odd.GetAllLgProx(LgTypes.LyokoGuerrier));
        // super vitesse : un tick qui a marché plus de 3 la vide de 3 ; à l'arrêt +1 par tick, la vitesse suit
        odd.setObjectif(VarG.foret.listeEmplacements[9]);
        float min = 100;
        for (int i = 0; i < 15; i++) { EngineHost.Frames(1); min = Mathf.Min(min, odd.superVitesseJauge); }
        Assert.Equal(97, min);
        Assert.True(odd.transform.localPosition.x > -117);
        odd.deleteObjectif();
        odd.set_superVitesse(50);
        Vector3 p = odd.transform.localPosition;
        EngineHost.Frames(10);
        Assert.Equal(p, odd.transform.localPosition);
        Assert.Equal(60, odd.superVitesseJauge);
        Assert.Equal(11.13f, odd.AI.speed, 3);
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
        LyokoGuide k = LyokoGuide.create("kankrelat", CRDManager.c("desert"), 1);
        k.PVunitésEnPlus[0] = 150;
        k.recevoirDegats(100);
        Assert.Equal(50, k.PVunitésEnPlus[0]);
        Assert.Contains(k, LyokoGuide.liste);
        k.PVunitésEnPlus[0] = 0; k.PV = 1;
        k.recevoirDegats(5);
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
        LyokoGuide aelita = LyokoGuide.create("aelita", CRDManager.c("foret", "tour0"));
        ulrich.agirTour(ActionTour.codeEarth);
        Assert.True(ActionsF.matAelita.isVisible());
        Assert.True(aelita.devirtR_Started);
        // code Lyoko : désactive une tour de XANA
        t0.activation = "xana";
        ulrich.majIDtower();
        ulrich.agirTour(ActionTour.codeLyoko);
        Assert.Equal(string.Empty, t0.activation);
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
        ActionsComCarte.openFor("william");
        ActionsComCarte.openFor("ulrich");
        ActionsComCarte.openFor("odd");
        ActionsComCarte cc = ActionsComCarte.getByID(1);
        Assert.Equal("odd", cc.nom);
        Assert.Same(odd, cc.guideCible);
        Assert.Equal(string.Empty, ActionsComCarte.getByID(2).nom);
        Assert.Equal(1, cc.etat);
        EngineHost.Frames(12);
        Assert.Equal(2, cc.etat);
        Assert.Equal("Odd", cc.graph.carteanim.nomTXT.text);
        Assert.Equal("annexeCarteOpen", cc.graph.annexe.anim.currentState);
        Assert.Equal("Places", Jeu.Texte("comCarte1_principal0"));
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
        cc.action0();
        Assert.Equal("comGaugeAnm", cc.graph.comGauges.currentState);
        cc.action2();
        Assert.True(yumi.transitionTour);
        EngineHost.Frames(55);
        Assert.True(yumi.INtour);
        Assert.True(cc.graph.menuSecondaire.gameObject.activeSelf);
        cc.action2();
        EngineHost.Frames(55);
        Assert.False(yumi.INtour);
        cc.btnaction3set(true);
        cc.action3();
        Assert.True(cc.btnaction3ONOFF);
        ActionsComCarte.organiserFenetres(1, true);
        Assert.Equal(1, ActionsComCarte.mainFenetre);
        Assert.Equal("Cards gathered", Jeu.Texte("LigneMessage"));
        Sans();
    }
}
