/*
 * Loads the reference CSV once, at the first get, then finds entities by nom with a linear scan.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reference data of every entity of Lyoko (warriors, monsters, vehicles), read from
/// Resources/Data/RefLyokoLife.csv: nom;nomTraduit;vitesse;defense;attaque;attack descriptions
/// separated by '|' (index 3 is the special attack).
/// </summary>
public class RefLyokoLife
{
    /// <summary>
    /// Null until the first get; charger fills it once and later calls reuse it.
    /// </summary>
    private static List<RefLyokoLife> liste;

    public string nom;
    public string nomTraduit;
    public float vitesse;
    public float defense;
    public float attaque;
    public List<string> attaquesListeDESCR = new List<string>();

    public static RefLyokoLife get(string REF)
    {
        if (liste == null) charger();
        // The first entry whose nom equals REF wins; an unknown REF is logged and gives null.
        foreach (RefLyokoLife r in liste)
            if (r.nom == REF) return r;
        Debug.Log("RefLyokoLife inconnu : " + REF);
        return null;
    }

    static void charger()
    {
        liste = new List<RefLyokoLife>();
        string[] lignes = Resources.Load<TextAsset>("Data/RefLyokoLife").text.Split('\n');
        // first line: column names
        for (int i = 1; i < lignes.Length; i++)
        {
            // Trim drops a trailing carriage return; lines with fewer than six fields, such as a
            // blank last line, are skipped.
            string[] c = lignes[i].Trim().Split(';');
            if (c.Length < 6) continue;
            RefLyokoLife r = new RefLyokoLife();
            r.nom = c[0]; r.nomTraduit = c[1];
            // Invariant culture makes 1.5 parse as 1.5 under any system locale.
            r.vitesse = float.Parse(c[2], CultureInfo.InvariantCulture);
            r.defense = float.Parse(c[3], CultureInfo.InvariantCulture);
            r.attaque = float.Parse(c[4], CultureInfo.InvariantCulture);
            r.attaquesListeDESCR.AddRange(c[5].Split('|'));
            liste.Add(r);
        }
    }
}
