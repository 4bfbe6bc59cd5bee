/*
 * Exercises XANA's camp inside a loaded game scene, reaching it through the static Camps.xana
 * instance. Each test first calls Partie to load GameScene, leave mission mode and seed Unity's
 * random generator, so timer-driven and random choices repeat from run to run. Many tests stop the
 * initiative timer before acting so that only their explicit calls change tower ownership. They
 * then advance the engine with EngineHost.Frames and read back tower, energy, monster and UI
 * state, and most end by asserting the engine logged no exceptions.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// XANA's camp in the running game scene (Camps.xana as GameScene creates and drives it).
/// </summary>
public class XanaTests
{
    /// <summary>
    /// Reads Camps.xana on every access instead of caching it, so a test never keeps a reference
    /// taken before its own Partie call.
    /// </summary>
    static Xana X { get { return Camps.xana; } }

    /// <summary>
    /// Every test must start here: mission mode off and mission ID 0 select the free-play results
    /// the assertions expect, and the seed fixes Unity's random sequence; tests relying on random
    /// picks pass their own seed (2, 3, 5 or 7).
    /// </summary>
    static void Partie(int graine = 1)
    {
        Jeu.Charger("GameScene");
        VarG.ModeMission = false;
        MissionGestion.ID = 0;
        Random.InitState(graine);
    }

    /// <summary>
    /// Spawns a named monster at the tower with universal ID numTour, passing CRDManager.c the name
    /// of the tower's sector territory and "tour" followed by the tower's in-sector ID.
    /// </summary>
    static LyokoGuide Monstre(string nom, int numTour)
    {
        Tour t = Tour.getByID(numTour);
        return LyokoGuide.create(nom, CRDManager.c(Territoire.getByID(t.type_secteur).Nom, "tour" + t.ID_de_secteur));
    }

    /// <summary>
    /// Builds a bare Camps with only its id set; the checks on "jeremie" and "hopper" below show id
    /// 1 activating for the heroes and id 2 for Hopper.
    /// </summary>
    static Camps Camp(int id)
    {
        Camps c = new Camps();
        c.id = id;
        return c;
    }

    [Fact]
    public void InitialisationPrendLesVitessesDesNiveauxEtLanceLesTimers()
    {
        Partie();
        // With the scene's default levels the speeds are 230 and 20; re-running initialisation
        // maps initiative level 0 to 450 and 2 to 100, and reactivity level 2 to 10 and 0 to 30,
        // so raising either level lowers the speed value.
        Assert.Equal(230, X.TInitiative.speed);
        Assert.Equal(20, X.TReactivity.speed);
        Assert.True(X.TInitiative.IsRunning() && X.TReactivity.IsRunning());
        // The preferences are changed first and initialisation re-run afterwards so the new levels
        // reach the timers.
        SavedPreferences.xanaInitiativeLevel.currentValue = 0;
        SavedPreferences.xanaReactivityLevel.currentValue = 2;
        X.initialisation();
        Assert.Equal(450, X.TInitiative.speed);
        Assert.Equal(10, X.TReactivity.speed);
        SavedPreferences.xanaInitiativeLevel.currentValue = 2;
        SavedPreferences.xanaReactivityLevel.currentValue = 0;
        X.initialisation();
        Assert.Equal(100, X.TInitiative.speed);
        Assert.Equal(30, X.TReactivity.speed);
    }

    [Fact]
    public void EnPartieXanaActiveUneTourQueSaMiniCarteMontre()
    {
        Partie();
        Assert.False(Tour.isThereActive("xana"));
        int f = 0;
        // Polls in ten-frame steps and gives up after 3000 frames, so a XANA that never activates
        // makes the next assert fail instead of hanging the test.
        while (!Tour.isThereActive("xana") && f < 3000) { EngineHost.Frames(10); f += 10; }
        Assert.True(Tour.isThereActive("xana"));
        Tour t = Tour.getByID(Tour.returnActive("xana"));
        // A XANA tower shows a red minimap sprite labelled "tower" with a two-digit number one
        // above its in-sector ID, so ID_de_secteur 5 displays "06".
        Assert.Equal("red", t.miniCarte.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("tower", t.miniCarte.TXTWord.text);
        Assert.Equal((t.ID_de_secteur + 1).ToString("00"), t.miniCarte.TXTNum.text);
        // By the time the tower is seen, the XANA code sequence is back at state 0 and its sound
        // appears in the engine log.
        Assert.Equal(0, ActionsF.xanaCode.etat);
        Assert.Contains("[sound] sonXanaCode", EngineHost.log);
        // XANA crée un défenseur ; la carte com d'un guerrier virtualisé sur son territoire le liste
        LyokoGuide m = LyokoGuide.liste.Find(lg => lg.camp == 0);
        Assert.True(m.defendreTour && m.defendreTourIDuniv == t.ID_universel);
        // A hero virtualised on the defender's territory opens a com card, and twelve frames are
        // advanced before its buttons are clicked.
        LyokoGuide william = LyokoGuide.create("william", CRDManager.c(m.territoire.Nom, "tour1"));
        ActionsComCarte.openFor("william");
        EngineHost.Frames(12);
        string carte = "comCarte" + ActionsComCarte.identifier("william");
        // The card's first secondary entry after the second main button must carry the defender's
        // translated name, and clicking it sets that monster as William's objective.
        EngineHost.Click(carte + "_principal2");
        Assert.Equal(m.nomTraduit, Jeu.Texte(carte + "_secondaire0"));
        EngineHost.Click(carte + "_secondaire0");
        Assert.Same(m, william.objectif);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LesTimersRelancentLInitiativeEtHarcelentSansPause()
    {
        Partie();
        // la réactivité relance une initiative arrêtée quand XANA n'a pas de tour
        X.TInitiative.Stop();
        EngineHost.Frames(21);
        Assert.True(X.TInitiative.IsRunning());
        // une prise en attente passe avant la contre-offensive
        X.veutPrendreControlTour = 7;
        X.TInitiative.setSpeed(1);
        EngineHost.Frames(2);
        Assert.True(Tour.getByID(7).isActivatedBy("xana"));
        Assert.Equal(-1, X.veutPrendreControlTour);
        // tour tenue : la réactivité laisse l'initiative arrêtée
        X.TInitiative.Stop();
        EngineHost.Frames(25);
        Assert.False(X.TInitiative.IsRunning());
        // le harcèlement passe sur les héros virtualisés
        Assert.True(X.THarcelement.IsRunning());
        EngineHost.Frames(12);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void ActiverTourParLeCodeXanaOuDirectement()
    {
        Partie();
        X.TInitiative.Stop();
        // Passing true routes the activation through the XANA code: state 1 with tower 5 pending
        // but not yet taken, state 2 after 50 frames, then after 120 more back to 0 with the tower
        // taken and initiative restarted.
        X.activerTour(5, true);
        Assert.Equal(1, ActionsF.xanaCode.etat);
        Assert.False(Tour.getByID(5).isActivatedBy("xana"));
        Assert.Equal(5, X.veutPrendreControlTour);
        EngineHost.Frames(50);
        Assert.Equal(2, ActionsF.xanaCode.etat);
        EngineHost.Frames(120);
        Assert.Equal(0, ActionsF.xanaCode.etat);
        Assert.True(Tour.getByID(5).isActivatedBy("xana"));
        Assert.True(X.TInitiative.IsRunning());
        // The announcement for tower 5 begins with "XANA - tower 6".
        Assert.StartsWith("XANA - tower 6", Jeu.Texte("texte"));

        // Deactivating empties the tower's first energy slot; activating tower 12 directly then
        // leaves exactly one maintenance cost in XANA's tower energy, so tower 5 is no longer
        // counted.
        Tour.getByID(5).desactiver("test");
        Assert.Equal(0, Tour.getByID(5).energieProfile.energie[0]);
        X.activerTour(12);
        Assert.True(Tour.getByID(12).isActivatedBy("xana"));
        Assert.Equal(DepensesEnergetiques.tour.maintien, X.energieMANAGER.energieDansTours);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void UneTourPrendLeCampDontLEnergieAtteintLeMaintien()
    {
        Partie();
        X.TInitiative.Stop();
        Tour t = Tour.getByID(3);
        // One unit below the maintenance cost leaves the tower free; the final unit reaching the
        // threshold hands it to XANA.
        X.energieMANAGER.sendTo(t.energieProfile, DepensesEnergetiques.tour.maintien - 1);
        Assert.False(Tour.isThereActive("xana"));
        X.energieMANAGER.sendTo(t.energieProfile, 1);
        Assert.True(t.isActivatedBy("xana"));
        // une tour hors service ne se prend pas
        Tour ko = Tour.getByID(4);
        // A tower put out of service ignores a camp's activation: its activation string stays
        // empty and its minimap turns grey.
        ko.mettreKo();
        Camp(1).activerTour(4);
        Assert.Equal(string.Empty, ko.activation);
        Assert.Equal("grey", ko.miniCarte.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void PriseDeControleFaceAuxTroisAutresCas()
    {
        Partie();
        X.TInitiative.Stop();
        // tour des héros pendant un décryptage : 1, ou 5 avec un monstre à son entrée
        Camp(1).activerTour(0);
        ActionsF.journalDecrypt.lancerDecryptage(10f);
        X.activerTour(0);
        Assert.True(X.TInitiative.IsRunning());
        EngineHost.Frames(5);
        Assert.Equal(1, Tour.getByID(0).energieProfile.energie[0]);
        Monstre("kankrelat", 0);
        EngineHost.Frames(5);
        X.tentativePriseDeControleTour();
        Assert.Equal(6, Tour.getByID(0).energieProfile.energie[0]);
        Assert.Equal(0, X.veutPrendreControlTour);
        // fin du décryptage : la tentative s'arrête et la tour noire rend l'énergie à XANA
        EngineHost.Frames(510);
        Assert.False(ActionsF.journalDecrypt.graph.coroutineTIMERdecryptage.IsRunning);
        X.tentativePriseDeControleTour();
        Assert.Equal(-1, X.veutPrendreControlTour);
        Assert.False(X.TInitiative.IsRunning());
        Assert.Equal(0, Tour.getByID(0).energieProfile.energie[0]);
        Assert.Equal(0, X.energieMANAGER.energieDansTours);
        Assert.True(Tour.getByID(0).isActivatedBy("jeremie"));
        // la tour de Hopper arrête tout
        Camp(2).activerTour(15);
        X.activerTour(15);
        Assert.Equal(-1, X.veutPrendreControlTour);
        Assert.False(X.TInitiative.IsRunning());
        Assert.True(Tour.getByID(15).isActivatedBy("hopper"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void ActivationAuHasardEtReseauElectrique()
    {
        Partie(3);
        X.TInitiative.Stop();
        // Random activation limited to sector type 2 takes a tower of that type and leaves
        // initiative stopped.
        X.activerTourRandom(2);
        int t = Tour.returnActive("xana");
        Assert.Equal(2, Tour.getByID(t).type_secteur);
        Assert.False(X.TInitiative.IsRunning());
        // déjà une tour : rien de plus
        X.activerTourRandom(1);
        Assert.Single(Tour.getListeToursActives());
        // la centrale se charge depuis la tour tenue
        X.fairePeter_ReseauElectrique();
        Assert.True(ActionsF.reseauElectrique.enCharge);
        Assert.Equal(t, ActionsF.reseauElectrique.tourCharge);
        Assert.Equal(1, ActionsF.reseauElectrique.etat);

        Tour.getByID(t).desactiver("test");
        // With this seed, sector 4 yields tower 40.
        X.activerTourRandom(4);
        Assert.True(Tour.getByID(40).isActivatedBy("xana"));
        Tour.getByID(40).desactiver("test");
        // sans tour, la centrale attend qu'une tour passe par le code XANA
        X.fairePeter_ReseauElectrique();
        Assert.True(X.veutFairePeterCentrale);
        Assert.Equal(1, ActionsF.xanaCode.etat);
        EngineHost.Frames(150);
        Assert.True(Tour.isThereActive("xana"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void ToursEligiblesAuHasard()
    {
        Partie();
        X.TInitiative.Stop();
        // Territory 1 is destroyed before the call with 99 and true fills the eligible list; the
        // tower it activates is released so later calls start without a XANA tower.
        EngineHost.Frames(3);
        Territoire.getByID(1).detruire(true, null);
        X.activerTourRandom(99, true);
        Tour.getByID(Tour.returnActive("xana")).desactiver("test");
        List<int> l = X.listeToursActivables;
        // ni la tour d'entrée des héros (0), ni Carthage, ni le désert détruit
        Assert.Equal(29, l.Count);
        Assert.DoesNotContain(0, l);
        Assert.DoesNotContain(40, l);
        Assert.DoesNotContain(15, l);
        // Passing false lets tower 40 into the eligible list.
        X.activerTourRandom(99, false);
        Assert.Contains(40, X.listeToursActivables);
        Tour.getByID(Tour.returnActive("xana")).desactiver("test");
        // Sector 0 with false lists 9 towers, still leaving out the heroes' entry tower 0.
        X.activerTourRandom(0, false);
        Assert.Equal(9, X.listeToursActivables.Count);
        Assert.DoesNotContain(0, X.listeToursActivables);
    }

    [Fact]
    public void ReponseALActivationDefendEtRenforceLeSpectre()
    {
        Partie();
        X.TInitiative.Stop();
        // A kankrelat already defends tower 27 and a krabe stands at tower 21; activating 27
        // assigns the krabe to defend it too, and the tower's specter starts at power 1.
        LyokoGuide gardien = Monstre("kankrelat", 27);
        X.initMonstre(gardien, "defendre", 27);
        LyokoGuide renfort = Monstre("krabe", 21);
        X.activerTour(27);
        Assert.True(renfort.defendreTour);
        Assert.Equal(27, renfort.defendreTourIDuniv);
        SpectreDeTour sp = Tour.getByID(27).spectre;
        Assert.Equal(1, sp.puissance);
        // One response raises specter power from 1 to 2, sets France's damage threshold to 3,
        // opens the specter window and fills its charge bar to 0.03.
        X.responseActivationTour();
        Assert.Equal(2, sp.puissance);
        Assert.Equal(3, VarG.scFrance.seuilDegats);
        Assert.True(SpectreDeTour.fenetre.isVisible());
        Assert.Contains("Specter power : 2", Jeu.Texte("texte"));
        Assert.Equal(0.03f, SpectreDeTour.fenetre.graph.sbcharge.fillAmount, 3);
        // au seuil de dégâts, ou en mission autre que la 3, plus de renfort
        VarG.scFrance.seuilDegats = 100;
        X.responseActivationTour();
        VarG.scFrance.seuilDegats = 50;
        VarG.ModeMission = true; MissionGestion.ID = 2;
        X.responseActivationTour();
        Assert.Equal(2, sp.puissance);
        MissionGestion.ID = 3;
        X.responseActivationTour();
        Assert.Equal(3, sp.puissance);
        VarG.ModeMission = false; MissionGestion.ID = 0;
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void CreerMonstresParMissionEtParType()
    {
        Partie(5);
        X.TInitiative.Stop();
        // Tower 25 with a second argument of 1 creates a kankrelat on banquise with three extra
        // units, defending tower 25.
        X.creerMonstres(25, 1, 0, 0, "defendre");
        LyokoGuide k = LyokoGuide.getByName("kankrelat");
        Assert.Equal(3, k.IDunitésEnPlus.Count);
        Assert.Equal("banquise", k.territoire.Nom);
        Assert.True(k.defendreTour && k.defendreTourIDuniv == 25);
        // With -1 as the tower, the tarentule appears on montagne and attacks a tower of sector
        // type 3.
        X.creerMonstres(-1, 2, 0, 3, "attaquer");
        LyokoGuide ta = LyokoGuide.getByName("tarentule");
        Assert.Equal("montagne", ta.territoire.Nom);
        Assert.True(ta.attaquerTour);
        Assert.Equal(3, Tour.getByID(ta.attaquerTourIDuniv).type_secteur);
        // Harassing yumi near tower 8 creates a tarentule or megatank in the forest, with no extra
        // units and yumi as objective.
        X.creerMonstres(8, 0, 3, 0, "harceler", "yumi");
        LyokoGuide m = LyokoGuide.liste[LyokoGuide.liste.Count - 1];
        Assert.Contains(m.nom, new[] { "tarentule", "megatank" });
        Assert.Equal("foret", m.territoire.Nom); // près de la tour 8
        Assert.Empty(m.IDunitésEnPlus);
        Assert.Equal(LyokoGuide.getByName("yumi"), m.objectif);
        // At tower 40 the crawler is created in carthage.
        X.creerMonstres(40, 0, 2);
        Assert.Equal("rampant", LyokoGuide.liste[LyokoGuide.liste.Count - 1].nom);
        Assert.Equal("carthage", LyokoGuide.liste[LyokoGuide.liste.Count - 1].territoire.Nom);
        // In mission 1 a call for tower 12 yields a kankrelat with two extra units.
        MissionGestion.ID = 1;
        X.creerMonstres(12, 2);
        Assert.Equal("kankrelat", LyokoGuide.liste[LyokoGuide.liste.Count - 1].nom);
        Assert.Equal(2, LyokoGuide.liste[LyokoGuide.liste.Count - 1].IDunitésEnPlus.Count);
        MissionGestion.ID = 0;
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LeClonePolymorpheSeDeguiseSelonLaDifficulteUneSeuleFois()
    {
        Partie();
        // On difficulty 2 the clone disguises as yumi and a repeat call creates nothing; after
        // raz, difficulty 1 adds one clone disguised as ulrich.
        VarG.difficultyLEVEL = 2;
        X.creerMonstres(3, 3);
        Assert.Equal("yumi", LyokoGuide.getByName("clone_polymorphe").polymorphisme);
        int n = LyokoGuide.liste.Count;
        X.creerMonstres(3, 3);
        Assert.Equal(n, LyokoGuide.liste.Count);
        X.raz();
        VarG.difficultyLEVEL = 1;
        X.creerMonstres(3, 3);
        Assert.Equal(n + 1, LyokoGuide.liste.Count);
        Assert.Equal("ulrich", LyokoGuide.liste[n].polymorphisme);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void MonstresAuHasardSelonLeTirage()
    {
        Partie(7);
        Dictionary<string, int> vus = new Dictionary<string, int>();
        // Across 400 draws each of four choices expects about 100 and each of two about 200; the
        // ranges allow 40 either way and the fixed seed keeps the counts stable.
        for (int i = 0; i < 400; i++)
        {
            string s = X.monstre4Hasard("a", "b", "c", "d") + X.monstreHasard("e", "f");
            // The first character is the four-way pick and the rest the two-way pick, counted
            // under separate keys; six keys in total mean every option was drawn.
            vus[s.Substring(0, 1)] = (vus.ContainsKey(s.Substring(0, 1)) ? vus[s.Substring(0, 1)] : 0) + 1;
            vus[s.Substring(1)] = (vus.ContainsKey(s.Substring(1)) ? vus[s.Substring(1)] : 0) + 1;
        }
        Assert.Equal(6, vus.Count);
        foreach (string c in new[] { "a", "b", "c", "d" }) Assert.InRange(vus[c], 60, 140);
        Assert.InRange(vus["e"], 160, 240);
    }

    [Fact]
    public void DefenseDeTourDelaiEtDeuxDefenseursAuPlus()
    {
        Partie();
        X.TInitiative.Stop();
        // The kankrelat already defends 35; one call makes the block a second defender while the
        // krabe and the attacking frolion stay off defence, and a second call adds none, so
        // defenders stop at two.
        LyokoGuide d1 = Monstre("kankrelat", 35);
        X.initMonstre(d1, "defendre", 35);
        LyokoGuide m2 = Monstre("block", 36), m3 = Monstre("krabe", 37), m4 = Monstre("frolion", 38);
        X.initMonstre(m4, "attaquer", 30);
        X.defendreTour(35);
        Assert.True(m2.defendreTour);
        Assert.False(m3.defendreTour || m4.defendreTour);
        X.defendreTour(35);
        Assert.False(m3.defendreTour);
        // rameuter : seuls les monstres libres du territoire rejoignent l'appelant
        X.rameuterMonstres(d1);
        Assert.Equal(d1, m3.objectif);
        Assert.NotEqual(d1, m2.objectif);
        Assert.NotEqual(d1, m4.objectif);
        // sans monstre pour défendre la tour du désert : XANA en crée un près d'elle, qui suffit
        int n = LyokoGuide.liste.Count;
        X.defendreTour(15);
        LyokoGuide d = LyokoGuide.liste[n];
        Assert.True(d.defendreTour && d.defendreTourIDuniv == 15);
        Assert.Equal("desert", d.territoire.Nom);
        Assert.Equal(2, X.turnsTowait);
        X.defendreTour(15);
        Assert.Equal(n + 1, LyokoGuide.liste.Count);
        // dévirtualisé, le délai compte 2, 1, 0 avant d'en créer un autre
        d.devirtualiser();
        // After devirtualisation two calls bring the wait to 0 with the list still at n, and the
        // third call creates one and resets the wait to 2.
        X.defendreTour(15); X.defendreTour(15);
        Assert.Equal(0, X.turnsTowait);
        Assert.Equal(n, LyokoGuide.liste.Count);
        X.defendreTour(15);
        Assert.Equal(n + 1, LyokoGuide.liste.Count);
        Assert.Equal(2, X.turnsTowait);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void DisponibiliteDesMonstresEtCarthage()
    {
        Partie(2);
        X.TInitiative.Stop();
        // The forest starts with no monster; one kankrelat makes it available for harassing but
        // not for tower attacks until set to attack, and an unknown purpose returns false.
        Assert.False(X.isMonstres_DispoFor(VarG.foret, "harceler"));
        LyokoGuide k = Monstre("kankrelat", 2);
        Assert.True(X.isMonstres_DispoFor(VarG.foret, "harceler"));
        Assert.False(X.isMonstres_DispoFor(VarG.foret, "attaquerTour"));
        Assert.False(X.isMonstres_DispoFor(VarG.foret, "inconnu"));
        X.initMonstre(k, "attaquer", 2);
        Assert.True(X.isMonstres_DispoFor(VarG.foret, "attaquerTour"));
        // Carthage : clefs à partir de trois héros, interface avec un monstre par héros, sans Aelita
        List<LyokoGuide> heros = new List<LyokoGuide>(LyokoGuide.GetAllLgIn(VarG.foret));
        int n = LyokoGuide.liste.Count;
        // Two guides create nothing for the keys; the full forest list creates a crawler in
        // carthage.
        X.defendreClefs(heros.GetRange(0, 2));
        Assert.Equal(n, LyokoGuide.liste.Count);
        X.defendreClefs(heros);
        LyokoGuide r = LyokoGuide.liste[n];
        Assert.Equal("rampant", r.nom);
        Assert.Equal("carthage", r.territoire.Nom);
        // The interface defender targets the first listed guide and carries three extra units.
        X.defendreInterface(heros);
        LyokoGuide r2 = LyokoGuide.liste[n + 1];
        Assert.Equal(heros[0], r2.objectif);
        Assert.Equal(3, r2.IDunitésEnPlus.Count);
        // Vault defence and the master-code response add no monster here, leaving the count at n +
        // 2.
        X.defendreVoute(heros);
        X.responseMaterCode();
        Assert.Equal(n + 2, LyokoGuide.liste.Count);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void RazEtVerificationContinuelle()
    {
        Partie();
        X.veutPrendreControlTour = 4; X.used_clonePoly_ParDecryptage = true; X.veutFairePeterCentrale = true;
        // raz(true) clears the pending tower and both flags and restarts both timers; a plain raz
        // leaves both stopped.
        X.raz(true);
        Assert.True(X.TInitiative.IsRunning() && X.TReactivity.IsRunning());
        Assert.Equal(-1, X.veutPrendreControlTour);
        Assert.False(X.used_clonePoly_ParDecryptage || X.veutFairePeterCentrale);
        X.raz();
        Assert.False(X.TInitiative.IsRunning() || X.TReactivity.IsRunning());
        // The continual check restarts initiative while XANA has no tower, but leaves it stopped
        // once tower 9 is held.
        X.verifContinuelle();
        Assert.True(X.TInitiative.IsRunning());
        X.activerTour(9);
        Assert.True(X.hasTourActive());
        X.TInitiative.Stop();
        X.verifContinuelle();
        Assert.False(X.TInitiative.IsRunning());
    }
}
