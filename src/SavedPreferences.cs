using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// class where you can find every preference that are saved. WARNING! check if you don't add more after that. if so there is no problem but it may be interesting to know.
/// </summary>
public class SavedPreferences
{
    //
    //modifiables preferences

    /// <summary>
    /// full = 3, high = 2, medium=1, low=0;
    /// </summary>
    public static LevelPreference quality = new LevelPreference("quality", 3, 1);

    public static LevelPreference camSensibility = new LevelPreference("camSensibility", 3, 2);

    /// <summary>
    /// from 0 (anglais) to 4(chinese). Must Updtate VarG when modifying those
    /// </summary>
    public static LevelPreference langageID = new LevelPreference("langageID", 4, 0);

    /// <summary>
    /// are you folk? skid? ulrich? yumi? odd?
    /// </summary>
    public static LevelPreference chosenOperator = new LevelPreference("chosenOperator", 4, 0);

    /// <summary>
    /// do the player automaticly connect himself to lyoko, or does he have to choose a tower? (1 = true)
    /// </summary>
    public static LevelPreference autoConnexionLyoko = new LevelPreference("autoConnexionLyoko", 1, 1);

    /// <summary>
    /// do guardians connect automaticly to the vcore
    /// </summary>
    public static LevelPreference autoConnexionCoeurVirtuel = new LevelPreference("autoConnexionCoeurVirtuel", 1, 0);

    /// <summary>
    /// should the player begin on lyoko?
    /// </summary>
    public static LevelPreference lyokoOnStartup = new LevelPreference("lyokoOnStartup", 1, 1);

    /// <summary>
    /// should the player move his ass with the garage skid? (test)
    /// </summary>
    public static LevelPreference garageSkidOnStartup = new LevelPreference("garageSkidOnStartup", 1, 0);

    /// <summary>
    /// similar to PEKIN
    /// </summary>
    public static LevelPreference skidbladnirOnStartup = new LevelPreference("skidbladnirOnStartup", 1, 0);

    /// <summary>
    /// choose the original season style (true) or the skin season style (false)
    /// </summary>
    public static LevelPreference costumesSeason123 = new LevelPreference("costumesSeason123", 1, 0);

    /// <summary>
    /// should william be a xanatized human (true) or a real human (false)
    /// </summary>
    public static LevelPreference williamXana = new LevelPreference("williamXana", 1, 0);

    /// <summary>
    /// is franz hopper done or alive?
    /// </summary>
    public static LevelPreference franzHopperAlive = new LevelPreference("franzHopperAlive", 1, 0);

    /// <summary>
    /// should aelita be on lyoko at the begining?
    /// </summary>
    public static LevelPreference aelitaOnLyoko = new LevelPreference("aelitaOnLyoko", 1, 0);

    /// <summary>
    /// guardians will pausing the game to notify you about certains events that shouldn't happen, enough to drives someone crazy
    /// </summary>
    public static LevelPreference kadicTrouble = new LevelPreference("kadicTrouble", 1, 0);

    /// <summary>
    /// should be xana has already started to attack, or should it be peacefull at first? (not functional for the moment)
    /// </summary>
    public static LevelPreference xanaAttackOnStartup = new LevelPreference("xanaAttackOnStartup", 1, 0);

    /// <summary>
    /// higher initiative, the more chance that xana is going to attack you. from 0 (very kind) to 2 (very agressive)
    /// </summary>
    public static LevelPreference xanaInitiativeLevel = new LevelPreference("xanaInitiativeLevel", 2, 1);

    /// <summary>
    /// the faster he reacts to events the quickier he attack you. from 0 (lets walk around) to 2 (im in control)
    /// </summary>
    public static LevelPreference xanaReactivityLevel = new LevelPreference("xanaReactivityLevel", 2, 1);

    /// <summary>
    /// vary the time interval between two attacks. from 0 (hardly stop attacking) to 2 (this is not a king round!)
    /// </summary>
    public static LevelPreference xanaMonsterQuantity = new LevelPreference("xanaMonsterQuantity", 2, 1);

    /// <summary>
    /// how agressive is he with the Adns
    /// </summary>
    public static LevelPreference xanaAdnAttacks = new LevelPreference("xanaAdnAttacks", 2, 0);

    /// <summary>
    /// how agressive is he with the earth avatar
    /// </summary>
    public static LevelPreference xanaEarthAttacks = new LevelPreference("xanaEarthAttacks", 2, 0);

    /// <summary>
    /// how agressive is he with your sector towers when you are on Lyoko
    /// </summary>
    public static LevelPreference xanaSectorAttacks = new LevelPreference("xanaSectorAttacks", 2, 0);

    /// <summary>
    /// how agressive is he with the core towers or the core itelf  when you are on Lyoko
    /// </summary>
    public static LevelPreference xanaCoreAttacks = new LevelPreference("xanaCoreAttacks", 2, 0);

    /// <summary>
    /// how agressive is he with Skidbladnir
    /// </summary>
    public static LevelPreference xanaSkidbladnirAttacks = new LevelPreference("xanaSkidbladnirAttacks", 2, 0);

    /// <summary>
    /// element you find in lyoko, so no maximum level thinking about this
    /// </summary>
    public static LevelPreference xanaScyphozoaUse = new LevelPreference("xanaScyphozoaUse", 2, 0);

    /// <summary>
    /// element you find in lyoko, so no maximum level thinking about this
    /// </summary>
    public static LevelPreference xanaGuardianUse = new LevelPreference("xanaGuardianUse", 2, 0);

    /// <summary>
    /// element you find in lyoko, so no maximum level thinking about this
    /// </summary>
    public static LevelPreference xanaPolymorphUse = new LevelPreference("xanaPolymorphUse", 2, 0);

    /// <summary>
    /// element you find on Earth, so no maximum level thinking about this
    /// </summary>
    public static LevelPreference xanaKolossusUse = new LevelPreference("xanaKolossusUse", 2, 0);

    /// <summary>
    /// the maximum number of replikas he can spawn on yourselffs
    /// </summary>
    public static LevelPreference xanaReplikaQuantity = new LevelPreference("xanaReplikaQuantity", 2, 0);

    /// <summary>
    /// should we add that world renowned noise to the ambience during superscan phase?
    /// </summary>
    public static LevelPreference superComputerBGNoise = new LevelPreference("superComputerBGNoise", 1, 1);

    /// <summary>
    /// 0=easy, 1= medium, 2= hard
    /// </summary>
    public static LevelPreference difficultyLevel = new LevelPreference("difficultyLevel", 2, 1);

    /// <summary>
    /// the first launch tuto has to appear during the firsts game attempts, after that it stops appearing
    /// </summary>
    public static LevelPreference firstlaunchFinished = new LevelPreference("firstlaunchFinished", 1, 0);

    /// <summary>
    /// the first play tuto has to appear during the firsts game attempts, after that it stops appearing
    /// </summary>
    public static LevelPreference onboardingFinished = new LevelPreference("onboardingFinished", 1, 0);

    /// <summary>
    /// the tuto quality attemps
    /// </summary>
    public static LevelPreference tutoQualityFinished = new LevelPreference("tutoQualityFinished", 1, 0);

    /// <summary>
    /// the tuto cam and map has been finished or not
    /// </summary>
    public static LevelPreference tutoCamMapFinished = new LevelPreference("tutoCamMapFinished", 1, 0);

    /// <summary>
    /// the tuto commands has beenn finished or not
    /// </summary>
    public static LevelPreference tutoCommandsFinished = new LevelPreference("tutoCommandsFinished", 1, 0);

    //
    //modifiables variables
    public static List<string> shortcutFliste = new List<string>();

    /// <summary>
    /// Saved total plus games counted this session; set in chargerValuesFromXML.
    /// </summary>
    public static int totalGamesPlayed = 0;

    /// <summary>
    /// reset all preferences and var to their default value
    /// </summary>
    public static void resetToDefault()
    {
        // Each LevelPreference returns to its own default before shortcuts are emptied.
        foreach (LevelPreference LP in LevelPreference.liste)
        {
            LP.resetValue();
        }
        shortcutFliste.Clear();
        // Leaves shortcutFliste with one empty name per F-key command, so its length still matches
        // FKeyCommandes.liste.
        for (int i = 0; i < FKeyCommandes.liste.Count; i++)
        {
            FKeyCommandes.liste[i].nom = string.Empty;
            shortcutFliste.Add(FKeyCommandes.liste[i].nom);
        }
        Debug.Log("preferences have been reset to their original values");
        // Writes the defaults straight to disk, so reloading cannot bring the old values back.
        XMLHandler.sauvegarderPreferences();
    }

    /// <summary>
    /// Saved integers are applied by position in LevelPreference.liste, so any change to that
    /// list's order moves saved values onto other preferences. Extra saved values are ignored and
    /// missing ones leave current values as they are.
    /// </summary>
    public static void chargerValuesFromXML(List<int> listeINT, List<string> listeSTRING, int LOADtotalGamesPlayed)
    {
        shortcutFliste.Clear();
        for (int i = 0; i < listeINT.Count; i++)
        {
            if (i < LevelPreference.liste.Count)
            {
                LevelPreference.liste[i].currentValue = listeINT[i];
            }
        }
        // Shortcuts are rebuilt from the file before FKeyCommandes reads them.
        for (int i = 0; i < listeSTRING.Count; i++)
        {
            shortcutFliste.Add(listeSTRING[i]);
        }
        FKeyCommandes.chargerCommandes(shortcutFliste);
        // Folds this session's games into the saved total and clears the counter so they are not
        // added twice: 10 saved plus 2 this session gives 12.
        totalGamesPlayed = LOADtotalGamesPlayed + VarG.gamePlayedcount;
        VarG.gamePlayedcount = 0;
        // langageID must be a valid index into VarG.langagesListe, or this throws.
        VarG.langage = VarG.langagesListe[langageID.currentValue];
        // Only these two scenes get the values pushed into live objects; elsewhere they are held
        // until chargeInGameScene runs.
        if(Application.loadedLevelName == "MenuScene" || Application.loadedLevelName == "GameScene")
        {
            chargeInGameScene();
        }
    }

    /// <summary>
    /// Pushes stored values into game systems. The connexion windows exist only once GameScene
    /// made them; in the menu they are skipped.
    /// </summary>
    public static void chargeInGameScene()
    {
        Debug.Log("chargement des préférences dans le jeu _ currentScene: " + Application.loadedLevelName);
        LyokoGuerrier.codeTerreObligatoire = aelitaOnLyoko.toBool();
        if (ActionsF.connexionLyoko != null) // made by GameScene, not there in the menu
        {
        ActionsF.connexionLyoko.autoConnexion = autoConnexionLyoko.toBool();
        ActionsF.connexionCoeurVirtuel.autoConnexion = autoConnexionCoeurVirtuel.toBool();
        }
        VarG.difficultyLEVEL = difficultyLevel.currentValue;
        // The stored quality is replaced by the engine's current level rather than applied to it.
        quality.currentValue = QualitySettings.GetQualityLevel();
        BanqueSonore.checkSuperC_noise();
    }

    public static void transferToPreferences()
    {
    }
}
