using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Words and sentences of the current language (Resources/Langues/&lt;VarG.langage&gt;), and the
/// game screen's message line. A missing key shows as the key itself.
/// File: key=value lines, words first, then sentences after a line "[sentences]".
/// </summary>
public static class MSG
{
    /// <summary>
    /// message line of the game screen, set by GameScene
    /// </summary>
    public static Text ligneMessage;
    public static string dernierMessage = string.Empty;

    static Dictionary<string, string> mots = new Dictionary<string, string>();
    static Dictionary<string, string> phrases = new Dictionary<string, string>();
    static string langueChargee = string.Empty;

    static void charger()
    {
        if (langueChargee == VarG.langage) return;
        langueChargee = VarG.langage;
        mots.Clear();
        phrases.Clear();
        TextAsset fichier = Resources.Load<TextAsset>("Langues/" + VarG.langage);
        if (fichier == null) { Debug.Log("MSG: langue introuvable " + VarG.langage); return; }
        Dictionary<string, string> d = mots;
        foreach (string ligne in fichier.text.Split('\n'))
        {
            string l = ligne.Trim();
            if (l == "[sentences]") { d = phrases; continue; }
            int i = l.IndexOf('=');
            if (i > 0) d[l.Substring(0, i)] = l.Substring(i + 1);
        }
    }

    public static string getWord(string key)
    {
        charger();
        string s;
        return mots.TryGetValue(key, out s) ? s : key;
    }

    public static string getSentence(string key)
    {
        charger();
        string s;
        return phrases.TryGetValue(key, out s) ? s : key;
    }

    public static void aff(string key)
    {
        aff2(getWord(key));
    }

    /// <summary>
    /// shows a finished text on the message line
    /// </summary>
    public static void aff2(string text)
    {
        dernierMessage = text;
        if (ligneMessage) ligneMessage.text = text;
        Debug.Log("MSG: " + text);
    }
}
