using UnityEngine;

/// <summary>
/// XANA's spectre coming out of a tower it holds: each strengthening adds to its power and to the
/// damage done to the supercomputer (seuilDegats, up to 100).
/// </summary>
public class SpectreDeTour
{
    /// <summary>
    /// the spectre window, set by GameScene
    /// </summary>
    public static ActionsXanaTerrestre fenetre;

    public Tour tour;
    public int puissance = 0;
    public Supercalculateur supercalculateurLink;

    public SpectreDeTour(Tour newTour)
    {
        tour = newTour;
        supercalculateurLink = VarG.scFrance;
        renforcer();
    }

    public void renforcer()
    {
        puissance++;
        supercalculateurLink.seuilDegats = Mathf.Min(100, supercalculateurLink.seuilDegats + puissance);
    }

    public string GetNom()
    {
        return "XANA - " + MSG.getWord("tour") + " " + (tour.ID_de_secteur + 1);
    }

    public string GetEtatNom()
    {
        return MSG.getWord(tour.isActivatedBy("xana") ? "activ" : "indispo");
    }
}
