/*
 * Tests the turn-based combat manager that GameScene exposes as GameScene.gCombat. Each case loads
 * GameScene, engages guides with AjoutCarte and ajouter_membres_equipe, then calls
 * calculTourSuivant and advances EngineHost frames to watch the turn timer tourA. The cases cover
 * card slots and positions, the order of leaders and followers, pause and selection at the end of
 * a turn, skipped units, and the reset path. Each case finishes by asserting that EngineHost
 * recorded no exception.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The turn-based combat manager as GameScene joins it: GameScene.gCombat, its timer driven by
/// the scene's frames.
/// </summary>
public class CombatTests
{
    /// <summary>
    /// Loads the scene and starts a combat on the scene's own manager with a null argument, so the
    /// frames advanced later drive that manager's timer.
    /// </summary>
    static GestionnaireCombat Demarrer()
    {
        Jeu.Charger("GameScene");
        GameScene.gCombat.demarrerCombat(null);
        return GameScene.gCombat;
    }

    /// <summary>
    /// Creates a guide of the named kind at the given forest tower; suiveurs extra units become
    /// followers whose IDs land in IDunitésEnPlus.
    /// </summary>
    static LyokoGuide Creer(string nom, string tour, int suiveurs = 0)
    {
        return LyokoGuide.create(nom, CRDManager.c("foret", tour), suiveurs);
    }

    /// <summary>
    /// Every case engages a guide with AjoutCarte followed by ajouter_membres_equipe. AjoutCarte
    /// alone already marks odd as in combat and puts it in lgJEREMIE.
    /// </summary>
    static void Engager(GestionnaireCombat gc, LyokoGuide lg)
    {
        gc.AjoutCarte(lg, true, 0);
        gc.ajouter_membres_equipe(lg);
    }

    [Fact]
    public void DemarrerCombatPlaceLesEmplacementsEtRejointLesTimers()
    {
        GestionnaireCombat gc = Demarrer();
        // There are eight X slots. The vehicle Y table repeats three rows, 178, 305 and 427, for
        // six vehicle slots, and the last of the card rows sits at 485.
        Assert.Equal(8, GestionnaireCombat.positionsXanaX.Count);
        Assert.Equal(new int[] { 178, 305, 427, 178, 305, 427 }, GestionnaireCombat.positionsOvervehiculesY);
        Assert.Equal(485, GestionnaireCombat.positionsY[7]);
        Assert.True(gc.combatEnCours);
        Engager(gc, LyokoGuide.getByName("odd"));
        gc.calculTourSuivant();
        EngineHost.Frames(10);
        // calculTourSuivant sets tourA to 100. Reaching 95 after ten frames means one unit is lost
        // every two frames at the difficulty the scene loads with, which matches the formula
        // asserted in CalculTourSuivantDonneLeTourAuSuivant.
        Assert.Equal(95, gc.tourA); // GameScene fait avancer le timer du combat
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void AjoutCarteEngageLesMeneursEtLeursSuiveurs()
    {
        Jeu.Charger("GameScene");
        GestionnaireCombat gc = GameScene.gCombat;
        LyokoGuide odd = LyokoGuide.getByName("odd");
        odd.engager_combat(); // attend déjà le combat, sa carte com passe en mode combat
        ActionsComCarte.openFor("odd");
        EngineHost.Frames(30);
        ActionsComCarte cc = ActionsComCarte.getByID(odd.identifier_CAudio());
        Assert.True(cc.CombatMode);
        Assert.Equal("odd is waiting for the fight", cc.graph.blocTXT.text); // rafraîchi chaque frame par GameScene
        LyokoGuide k = Creer("kankrelat", "tour1", 2);
        LyokoGuide rameute = Creer("kankrelat", "tour2");
        // The combat starts only after odd has been set waiting, so the next call shows AjoutCarte
        // moving a waiting guide into the running combat.
        gc.demarrerCombat(null);

        gc.AjoutCarte(odd, true, 0);
        Assert.True(odd.en_combatEnCours && !odd.en_combatEnAttente);
        Assert.Equal("odd is waiting for its turn", cc.graph.blocTXT.text);
        Assert.Equal(odd, gc.lgJEREMIE[0]);

        Engager(gc, k);
        Assert.True(k.en_combatEnCours);
        Assert.Equal(new LyokoGuide[] { odd, k }, gc.listelyokoguides);
        // There are four cards: odd, the kankrelat leader and one for each of its two followers.
        Assert.Equal(4, gc.Listeccgraphs.Count);
        Assert.Equal(3, gc.lgXANA.Count); // le meneur puis une entrée par suiveur
        Assert.Equal(k.IDunitésEnPlus, gc.ID_des_Suiveurs);
        // XANA-side cards sit at x 680 and step down 120 per slot: the slot-1 card is at y 125 and
        // the slot-3 card at 365, so the next leader gets 485.
        Assert.Equal(new Vector3(680, 125, 0), gc.GetCCgraphByID(1).transform.localPosition);
        Assert.Equal(new Vector3(680, 365, 0), gc.GetCCgraphByID(3).transform.localPosition);
        // rameute is a free kankrelat created before the combat. Engaging the first XANA leader
        // sends it moving with k as its objective.
        Assert.Equal(k, rameute.objectif); // la vague de monstres est appelée
        Assert.True(rameute.enDeplacement);

        // un second meneur de XANA prend l'emplacement suivant sans rappeler la vague
        LyokoGuide libre = Creer("kankrelat", "tour3");
        LyokoGuide t = Creer("tarentule", "tour4");
        Engager(gc, t);
        Assert.Null(libre.objectif);
        Assert.Equal(new Vector3(680, 485, 0), gc.GetCCgraphByID(4).transform.localPosition);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void CalculTourSuivantDonneLeTourAuSuivant()
    {
        GestionnaireCombat gc = Demarrer();
        LyokoGuide odd = LyokoGuide.getByName("odd");
        LyokoGuide k = Creer("kankrelat", "tour1", 2);
        Engager(gc, odd);
        Engager(gc, k);
        // Both defence flags are set so the test can see the turn calculation clear them when odd,
        // and later follower 0, gets its turn.
        odd.ModeDefense = true;
        k.ModeDEFunitésEnPlus[0] = true;

        gc.calculTourSuivant();
        Assert.Equal(odd, gc.lgAttaquant);
        Assert.Equal(1, gc.campActuel);
        Assert.False(odd.ModeDefense);
        Assert.Equal("Fight started by odd", MSG.dernierMessage);
        Assert.Equal(100, gc.tourA);
        EngineHost.Frames(10);
        // The divisor is the integer timer speed of the current difficulty. With a speed of 2, ten
        // frames take 5 off 100.
        Assert.Equal(100 - 10 / (int)VarG.difficultyVitesseTimers[VarG.difficultyLEVEL], gc.tourA);

        gc.calculTourSuivant(); // un suiveur de XANA, au rythme de XANA
        Assert.Equal(k, gc.lgAttaquant);
        Assert.True(gc.tourSuiveurAttaquant);
        Assert.Equal(0, gc.IDsuiveur);
        Assert.False(k.ModeDEFunitésEnPlus[0]);
        // A follower's turn starts at 5 and loses one unit per frame, so it reaches 0 after five
        // frames.
        Assert.Equal(5, gc.tourA);
        EngineHost.Frames(5);
        Assert.Equal(0, gc.tourA);
        Assert.Equal(1, gc.campInverse); // tourEtape0 : JEREMIE subit
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LaFinDuTourAttendLaPauseEtFinitALaSelection()
    {
        GestionnaireCombat gc = Demarrer();
        LyokoGuide yumi = LyokoGuide.getByName("yumi");
        Engager(gc, yumi);
        Engager(gc, Creer("kankrelat", "tour1"));
        LyokoGuerrier.getByName("yumi").jaugeAttaqueSpeciale = 100;
        gc.calculTourSuivant();

        // While modePause is set, the timer stays at 100 however many frames pass.
        VarG.modePause = true;
        EngineHost.Frames(20);
        Assert.Equal(100, gc.tourA);
        VarG.modePause = false;
        VarG.typeCombatSelection = 3; // attaque spéciale : Yumi cible ses alliés
        VarG.verifAPSelection = true;
        // Three frames after the selection is confirmed, the timer has lost one unit. The special
        // attack has emptied Yumi's gauge of 100 and set friendly targeting with campInverse 0.
        EngineHost.Frames(3);
        Assert.Equal(99, gc.tourA);
        Assert.True(gc.ciblageAmi);
        Assert.Equal(0, gc.campInverse);
        Assert.Equal(0, LyokoGuerrier.getByName("yumi").jaugeAttaqueSpeciale);
        EngineHost.Frames(10);
        Assert.Equal(99, gc.tourA); // le timer est arrêté
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LesToursPassentVehiculesMeduseEtBloques()
    {
        GestionnaireCombat gc = Demarrer();
        LyokoGuide odd = LyokoGuide.getByName("odd");
        LyokoGuide ulrich = LyokoGuide.getByName("ulrich");
        LyokoGuide k = Creer("kankrelat", "tour1", 3);
        Engager(gc, odd);
        Engager(gc, Creer("Overbike", "tour2"));
        Engager(gc, Creer("meduse", "tour3"));
        Engager(gc, k);
        Engager(gc, ulrich);
        k.PVunitésEnPlus[1] = 0;
        LyokoGuerrier.getByName("ulrich").etatADN = 1;

        string tours = string.Empty;
        // Each pass appends the attacker's name and its IDsuiveur, which is -1 for a leader. The
        // expected sequence is odd, k's followers 0 and 2, k itself, then odd again. The Overbike,
        // the meduse and ulrich never get a turn.
        for (int i = 0; i < 5; i++)
        {
            gc.calculTourSuivant();
            tours += gc.lgAttaquant.nom + gc.IDsuiveur + " ";
        }
        // le suiveur 1 sans PV passe, Ulrich confus (ADN 1) aussi
        Assert.Equal("odd-1 kankrelat0 kankrelat2 kankrelat-1 odd-1 ", tours);
        // Ulrich's etatADN of 1 shows up as blocageATT 5 after his turns are skipped.
        Assert.Equal(5, ulrich.blocageATT);
        Assert.False(gc.isVehicule(odd));
        Assert.True(gc.isVehicule(gc.GetGuideByID(1)));
        // verifSuiveur takes a follower's unique ID, not its index. The ID of k's third follower
        // passes, while 0 does not.
        Assert.True(gc.verifSuiveur(k.IDunitésEnPlus[2]));
        Assert.False(gc.verifSuiveur(0));
        // plus personne ne peut jouer : le combat s'arrête au lieu de chercher sans fin
        odd.enChute = true;
        // Odd falling and k losing the HP of its leader and remaining followers leave no one able
        // to play.
        k.PV = 0; k.PVunitésEnPlus[0] = k.PVunitésEnPlus[2] = 0;
        gc.calculTourSuivant();
        Assert.False(gc.combatEnCours);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void RazDuCombatRenvoieChacunEtVideLesListes()
    {
        GestionnaireCombat gc = Demarrer();
        LyokoGuide odd = LyokoGuide.getByName("odd");
        LyokoGuide k = Creer("kankrelat", "tour1", 2);
        Engager(gc, odd);
        Engager(gc, k);
        ActionsComCarte.openFor("odd");
        EngineHost.Frames(30);
        ActionsComCarte cc = ActionsComCarte.getByID(odd.identifier_CAudio());
        Assert.True(cc.CombatMode);
        GameObject carte = gc.GetCCgraphByID(0).gameObject;
        gc.calculTourSuivant();
        gc.calculTourSuivant();
        gc.attenteRaz = true; // une remise à zéro demandée passe avant la fin du tour
        EngineHost.Frames(5);

        // Within five frames the reset leaves the manager as it was before a combat, with
        // IDsuiveur at -1 and campActuel at 1.
        Assert.False(gc.combatEnCours || gc.attenteRaz);
        Assert.False(odd.en_combatEnCours || k.en_combatEnCours);
        Assert.False(cc.CombatMode);
        Assert.Empty(gc.listelyokoguides);
        Assert.Empty(gc.Listeccgraphs);
        Assert.Empty(gc.lgXANA);
        Assert.Empty(gc.ID_des_Suiveurs);
        Assert.Equal(-1, gc.IDsuiveur);
        Assert.Equal(1, gc.campActuel);
        // A destroyed GameObject converts to false, so this checks that the card at ID 0 was
        // destroyed by the reset.
        Assert.False(carte);

        // un nouveau combat recommence par le premier guide engagé
        gc.demarrerCombat(null);
        Engager(gc, k);
        Engager(gc, odd);
        // Putting odd in combatEnAttente does not change who starts. k, engaged first, plays
        // first, beginning with its follower 0.
        gc.combatEnAttente.Add(odd);
        gc.calculTourSuivant();
        Assert.Equal(k, gc.lgAttaquant);
        Assert.Equal(0, gc.IDsuiveur);
        // deleteAllCombats empties the waiting list and the JEREMIE side and stops the timer,
        // which stays the same over the next five frames.
        gc.deleteAllCombats();
        Assert.Empty(gc.combatEnAttente);
        Assert.Empty(gc.lgJEREMIE);
        int tourA = gc.tourA;
        EngineHost.Frames(5);
        Assert.Equal(tourA, gc.tourA);
        Assert.Empty(EngineHost.exceptions);
    }
}
