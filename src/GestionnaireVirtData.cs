/*
 * Holds the target of a virtualization: territory, coordinates, tower, vehicle and warrior. SetAll
 * fills only the territory, X, Z and tower. isComplete needs only a territory, GetData joins the
 * fields with spaces, and raz clears them all.
 */
using UnityEngine;
public class GestionnaireVirtData
{

    public Territoire territoire;
    public int coordonneesX;
    public int coordonneesZ;
    public int coordonneesY;
    public Tour tour;
    public Overvehicule overv;
    public LyokoGuerrier lg;

    public void SetAll(Territoire t, int cX, int cZ, Tour tt)
    {
        territoire = t;
        coordonneesX = cX;
        coordonneesZ = cZ;
        tour = tt;
    }

    public string GetData()
    {

        return territoire + " " + coordonneesX + " " + coordonneesZ + " " + tour + " " + lg + " " + overv;
    }

    public bool isComplete()
    {
        if (territoire)
        {
            return true;
        }

        return false;
    }

    public void raz()
    {

        territoire = null;
        coordonneesX = 0;
        coordonneesZ = 0;
        coordonneesY = 0;

        tour = null;
        overv = null;
        lg = null;

    }
}
