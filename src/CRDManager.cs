using UnityEngine;

/// <summary>
/// A place of the virtual world: a territory and a local position in it, found from the scene.
/// c(territory, place): place "tourK" is the front of the tower of ID_de_secteur K, any other place
/// the element of listeEmplacements with that nom; no place gives the territory's centre.
/// c(name): a territory's centre, or the position of the guide with that nom (a warrior).
/// </summary>
public class CRDManager
{
    public Territoire territoire;
    public Vector3 position;

    public CRDManager(Territoire t, Vector3 pos)
    {
        territoire = t; position = pos;
    }

    public static CRDManager c(string a, string b = "")
    {
        Territoire T = Territoire.getByName(a);
        if (T == null)
        {
            LyokoGuide lg = LyokoGuide.getByName(a);
            if (lg != null) return new CRDManager(lg.territoire, lg.transform.localPosition);
            Debug.Log("CRDManager : lieu inconnu " + a);
            return new CRDManager(null, Vector3.zero);
        }
        if (b != string.Empty)
        {
            int K;
            if (b.StartsWith("tour") && int.TryParse(b.Substring(4), out K))
            {
                foreach (Tour t in T.listeTours)
                    if (t.ID_de_secteur == K) return new CRDManager(T, t.getCrdToVirt());
            }
            foreach (LyokoElement le in T.listeEmplacements)
                if (le.nom == b) return new CRDManager(T, le.transform.localPosition);
            Debug.Log("CRDManager : lieu inconnu " + a + " " + b + ", centre du territoire");
        }
        return new CRDManager(T, T.centre);
    }

    public Territoire getTerritoire() { return territoire; }

    public Vector3 getXYZvirt() { return position; }
}
