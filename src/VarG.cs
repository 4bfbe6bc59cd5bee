using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Global game state: language, version, the lists of warriors by state, the territories and the
/// creature functions. The territories are filled by GameScene from the scene's objects.
/// </summary>
public static class VarG
{
    public static class DIFFICULTY_LEVEL
    {
        public const int LEVEL0 = 0;//easy
        public const int LEVEL1 = 1;//normal
        public const int LEVEL2 = 2;//hard
    }

    //langue
    /// <summary>
    /// indexed by SavedPreferences.langageID: 0 english to 4 chinese
    /// </summary>
    public static List<string> langagesListe = new List<string>() { "en", "fr", "es", "de", "zh" };
    public static string langage = "en";
    public static int numeroversion = 2500;
    public static string screenshotPath { get { return Path.Combine(Application.persistentDataPath, "Screenshots"); } }

    //partie
    public static string gameType_Untranslated = "quickgame";
    public static int gamePlayedcount = 0;
    public static bool debug = false;
    public static bool ModeMission = false;
    public static bool modePause = false;
    public static int difficultyLEVEL = DIFFICULTY_LEVEL.LEVEL1;
    /// <summary>
    /// speed of the combat turn timer for JEREMIE, by difficulty: slower turns when easy
    /// </summary>
    public static float[] difficultyVitesseTimers = new float[] { 3f, 2f, 1f };
    /// <summary>
    /// gauge XANA's clone must have to polymorph, by difficulty
    /// </summary>
    public static int[] coutPolymorphage = new int[] { 80, 60, 40 };
    public static int typeCombatSelection = 0;
    public static bool verifAPSelection = false;
    public static int IDuniqueSuiveur = 0;

    //guerriers
    public static List<string> virtliste = new List<string>();
    public static List<string> scannliste = new List<string>();
    public static List<string> devirtliste = new List<string>();
    public static List<string> perdusliste = new List<string>();
    public static LyokoGuerrier william = LyokoGuerrier.getByName("william");
    /// <summary>
    /// 0 = no vehicle
    /// </summary>
    public static string[] vehiculesNames = new string[] { string.Empty, "Overbike", "Overboard", "Overwing" };

    //monde virtuel
    public static MondeVirtuel MV_lyoko = new MondeVirtuel();
    public static Territoire carthage;
    public static Territoire montagne;
    public static Territoire desert;
    public static Territoire foret;
    public static Territoire banquise;
    public static Supercalculateur scFrance = new Supercalculateur();

    //creatures uniques
    public static CreatureUnique meduseFonction = new CreatureUnique();
    public static CreatureUnique gardienFonction = new CreatureUnique();
    public static CreatureUnique kolosseFonction = new CreatureUnique();
    public static CreatureUnique kalamarFonction = new CreatureUnique();

    public static void quitterJeu()
    {
        Application.Quit();
    }
}
