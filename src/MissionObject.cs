/*
 * Bundles one mission's name with its step contents, step names and transitions, keeping the
 * passed lists themselves rather than copies. An empty FI string empties fIndispo, and the new
 * object is passed to AddMany on its own liste.
 */
using System.Collections.Generic;

public class MissionObject
{
    public string nom;
    public List<string> tableauEtapes = new List<string>();
    public List<string> tableauNomsEtape = new List<string>();
    public List<string> tableauTransitions = new List<string>();
    public List<int> fIndispo = new List<int>();
    public List<MissionObject> liste = new List<MissionObject>();

    public MissionObject(string N, string FI, List<string> contenuEtapes, List<string> transitions, List<string> etapesNamesListe)
    {
        nom = N;
        if (FI == string.Empty)
        {
            fIndispo.Clear();
        }
        tableauEtapes = contenuEtapes;
        tableauNomsEtape = etapesNamesListe;
        tableauTransitions = transitions;
        liste.AddMany(this);
    }
}
