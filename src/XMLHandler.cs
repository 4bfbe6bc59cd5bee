using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Saves and loads the preferences file through PreferencesManager.
/// </summary>
public static class XMLHandler
{
    public static string chemin { get { return Path.Combine(Application.persistentDataPath, "preferences.xml"); } }

    public static void sauvegarderPreferences()
    {
        // Games of this session join the total here, so loading does not add them twice.
        SavedPreferences.totalGamesPlayed += VarG.gamePlayedcount;
        VarG.gamePlayedcount = 0;

        List<Config> l = new List<Config>();
        foreach (LevelPreference lp in LevelPreference.liste)
            l.Add(new Config { type = "level", nom = lp.nom, valeur = lp.currentValue });
        foreach (string s in SavedPreferences.shortcutFliste)
            l.Add(new Config { type = "shortcut", texte = s });
        l.Add(new Config { type = "games", nom = "totalGamesPlayed", valeur = SavedPreferences.totalGamesPlayed });

        PreferencesManager pm = new PreferencesManager();
        pm.Content = l.ToArray();
        try
        {
            pm.Save(chemin);
        }
        catch (Exception e)
        {
            Debug.Log("preferences not saved: " + e.Message);
        }
    }

    /// <summary>
    /// A missing or unreadable file leaves the current values.
    /// </summary>
    public static void chargerPreferences()
    {
        if (!File.Exists(chemin)) return;
        bool jeuxNonSauves = VarG.gamePlayedcount > 0;
        List<int> listeINT = new List<int>();
        List<string> listeSTRING = new List<string>();
        int total = 0;
        try
        {
            foreach (Config c in PreferencesManager.Load(chemin).Content)
            {
                if (c.type == "level") listeINT.Add(c.valeur);
                else if (c.type == "shortcut") listeSTRING.Add(c.texte ?? string.Empty);
                else if (c.type == "games") total = c.valeur;
            }
        }
        catch (Exception e)
        {
            Debug.Log("preferences not loaded: " + e.Message);
            return;
        }
        SavedPreferences.chargerValuesFromXML(listeINT, listeSTRING, total);
        // chargerValuesFromXML folded this session's games into the total: write it at once
        if (jeuxNonSauves && VarG.gamePlayedcount == 0) sauvegarderPreferences();
    }
}
