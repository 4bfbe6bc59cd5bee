using UnityEngine;

/// <summary>
/// Energy stored in a tower, per camp id (see Camps.noms). A camp whose energy reaches
/// DepensesEnergetiques.tour.maintien activates the tower.
/// </summary>
public class EnergieProfile
{
    public Tour tour;
    public int[] energie = new int[4];
    private EnergieManager[] donneurs = new EnergieManager[4];

    public EnergieProfile(Tour newTour)
    {
        tour = newTour;
    }

    public void recevoir(EnergieManager manager, int quantite)
    {
        int c = manager.camp.id;
        energie[c] += quantite;
        donneurs[c] = manager;
        if (energie[c] >= DepensesEnergetiques.tour.maintien && !tour.isActivatedBy(Camps.noms[c]) && !tour.isKo())
        {
            Debug.Log("tour " + tour.ID_universel + " activee par " + Camps.noms[c]);
            tour.activation = Camps.noms[c];
            tour.majMiniCarte();
        }
    }

    /// <summary>
    /// The camp with energy in the tower that does not hold it (the smallest share if several), -1
    /// if none. 0: XANA's energy sits in a tower held by another camp (tour noire).
    /// </summary>
    public int getCampMineur()
    {
        int mineur = -1;
        for (int c = 0; c < energie.Length; c++)
            if (energie[c] > 0 && !tour.isActivatedBy(Camps.noms[c]) && (mineur == -1 || energie[c] < energie[mineur]))
                mineur = c;
        return mineur;
    }

    /// <summary>
    /// Gives the energy back to the camps that sent it: only the minor camp's, or all of it.
    /// </summary>
    public void rendreEnergie(bool mineurSeulement)
    {
        int mineur = getCampMineur();
        for (int c = 0; c < energie.Length; c++)
        {
            if (mineurSeulement && c != mineur) continue;
            if (donneurs[c] != null) donneurs[c].energieDansTours -= energie[c];
            energie[c] = 0;
        }
    }
}
