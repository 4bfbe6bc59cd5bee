using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene of the example as the host does, on a clean engine and a preferences folder of
/// the test's own.
/// </summary>
public static class Jeu
{
    static bool enregistre;

    public static void Charger(string scene, int frames = 2)
    {
        if (!enregistre) { Scenes.Register(); enregistre = true; }
        EngineHost.Reset();
        EngineHost.persistentDataPath = Directory.CreateTempSubdirectory("prefs").FullName;
        foreach (LevelPreference lp in LevelPreference.liste) lp.resetValue();
        SavedPreferences.shortcutFliste.Clear();
        SavedPreferences.totalGamesPlayed = 0;
        VarG.gamePlayedcount = 0;
        MenuBase.currentMenuMode = MenuBaseModes.nothing;
        VarG.langage = "en";
        VarG.gameType_Untranslated = "quickgame";
        EngineHost.LoadScene(scene);
        EngineHost.Frames(frames);
    }

    public static string Texte(string objet)
    {
        return GameObject.Find(objet).GetComponent<UnityEngine.UI.Text>().text;
    }
}
