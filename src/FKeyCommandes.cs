using System.Collections.Generic;

/// <summary>
/// F1 to F12 shortcuts; nom is the shortcut assigned to the key, empty when none.
/// </summary>
public class FKeyCommandes
{
    public static List<FKeyCommandes> liste = creerListe();

    public string nom = string.Empty;

    static List<FKeyCommandes> creerListe()
    {
        List<FKeyCommandes> l = new List<FKeyCommandes>();
        for (int i = 0; i < 12; i++) l.Add(new FKeyCommandes());
        return l;
    }

    /// <summary>
    /// names given by position; keys past the end of l get none
    /// </summary>
    public static void chargerCommandes(List<string> l)
    {
        for (int i = 0; i < liste.Count; i++)
        {
            liste[i].nom = i < l.Count ? l[i] : string.Empty;
        }
    }
}
