using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A territory (sector) of the virtual world: Id 0 to 3 the surface ones, 4 Carthage. Its towers are
/// the Tours whose type_secteur is its Id; its places (listeEmplacements) are set in the inspector.
/// </summary>
public class Territoire : MonoBehaviour
{
    public static List<Territoire> liste = new List<Territoire>();

    public int Id;
    public string Nom;
    public GameObject graph;
    /// <summary>
    /// local point in the middle of the ground
    /// </summary>
    public Vector3 centre = Vector3.zero;
    public List<LyokoElement> listeEmplacements = new List<LyokoElement>();
    public bool isInDestruction = false;
    public bool detruit = false;
    public float dureeDestruction = 5f;

    void Awake()
    {
        if (graph == null) graph = gameObject;
        liste.Add(this);
    }

    void OnDestroy() { liste.Remove(this); }

    public static Territoire getByID(int id)
    {
        foreach (Territoire t in liste)
            if (t.Id == id) return t;
        return null;
    }

    public static Territoire getByName(string nom)
    {
        foreach (Territoire t in liste)
            if (t.Nom == nom) return t;
        return null;
    }

    /// <summary>
    /// Its towers, by ID_de_secteur.
    /// </summary>
    public List<Tour> listeTours
    {
        get
        {
            List<Tour> result = new List<Tour>();
            foreach (Tour t in Tour.liste)
                if (t.type_secteur == Id) result.Add(t);
            result.Sort((a, b) => a.ID_de_secteur.CompareTo(b.ID_de_secteur));
            return result;
        }
    }

    public bool getIndispo() { return detruit || isInDestruction; }

    /// <summary>
    /// Destroys the territory, launched from tour: at once or after dureeDestruction seconds. Its
    /// towers go KO and the guides still in it are devirtualised.
    /// </summary>
    public void detruire(bool immediat, Tour tour)
    {
        if (getIndispo()) return;
        Debug.Log("destruction du territoire " + Nom + (tour ? " depuis la tour " + tour.ID_universel : string.Empty));
        isInDestruction = true;
        if (immediat) finDestruction();
        else StartCoroutine(destruction());
    }

    IEnumerator destruction()
    {
        yield return new WaitForSeconds(dureeDestruction);
        finDestruction();
    }

    void finDestruction()
    {
        foreach (Tour t in listeTours) t.mettreKo();
        foreach (LyokoGuide lg in new List<LyokoGuide>(LyokoGuide.liste))
            if (lg.territoire == this)
            {
                VarG.virtliste.Remove(lg.nom);
                lg.devirtualiser();
            }
        isInDestruction = false;
        detruit = true;
    }
}
