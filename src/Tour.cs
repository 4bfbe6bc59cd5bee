using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tower of a territory. ID_universel is global (0 to 40, 40 is Carthage's), ID_de_secteur its
/// index in its territory, type_secteur the Id of that territory. activation holds the camp that
/// has it ("xana", "jeremie", "hopper", "lyoko") or "" when none.
/// </summary>
public class Tour : LyokoElement
{
    public static List<Tour> liste = new List<Tour>();

    public int ID_universel;
    public int ID_de_secteur;
    public int type_secteur;
    public string activation = string.Empty;
    public EnergieProfile energieProfile;
    public bool ko = false;
    /// <summary>
    /// ID_universel of the linked tower in another territory, -1 if none
    /// </summary>
    public int passageVers = -1;
    /// <summary>
    /// where a guide stands when it leaves the tower, from the tower (local)
    /// </summary>
    public Vector3 devant = new Vector3(0, 0, -8);
    public SpectreDeTour spectre;
    public MiniCarteTour miniCarte;

    void Awake()
    {
        elementType = ElementTypes.Tour;
        energieProfile = new EnergieProfile(this);
        liste.Add(this);
    }

    void OnDestroy() { liste.Remove(this); }

    public static Tour getByID(int ID_universel)
    {
        foreach (Tour t in liste)
            if (t.ID_universel == ID_universel) return t;
        return null;
    }

    /// <summary>
    /// Towers that can be activated: not KO, in an available territory.
    /// </summary>
    public static List<Tour> listeDispo
    {
        get
        {
            List<Tour> result = new List<Tour>();
            foreach (Tour t in liste)
            {
                Territoire T = Territoire.getByID(t.type_secteur);
                if (!t.isKo() && (T == null || !T.getIndispo())) result.Add(t);
            }
            return result;
        }
    }

    public static List<Tour> getListeToursActives()
    {
        List<Tour> result = new List<Tour>();
        foreach (Tour t in liste)
            if (t.activation != string.Empty) result.Add(t);
        return result;
    }

    public bool isActivatedBy(string camp) { return activation == camp; }

    public static bool isThereActive(string camp) { return returnActive(camp) != -1; }

    /// <summary>
    /// ID_universel of a tower held by the camp, -1 if none.
    /// </summary>
    public static int returnActive(string camp)
    {
        foreach (Tour t in liste)
            if (t.activation == camp) return t.ID_universel;
        return -1;
    }

    public bool isKo() { return ko; }

    /// <summary>
    /// The camp par deactivates the tower: its energy goes back and its spectre ends.
    /// </summary>
    public void desactiver(string par)
    {
        Debug.Log("tour " + ID_universel + " (" + activation + ") desactivee par " + par);
        activation = string.Empty;
        majMiniCarte();
        energieProfile.rendreEnergie(false);
        if (spectre != null)
        {
            spectre = null;
            if (SpectreDeTour.fenetre != null && SpectreDeTour.fenetre.etat != 0) SpectreDeTour.fenetre.fermer();
        }
    }

    /// <summary>
    /// Tower of a destroyed territory.
    /// </summary>
    public void mettreKo()
    {
        if (activation != string.Empty) desactiver("destruction");
        ko = true;
        majMiniCarte();
    }

    /// <summary>
    /// The mini card follows who holds the tower.
    /// </summary>
    public void majMiniCarte()
    {
        if (miniCarte && miniCarte.linkedPoint) miniCarte.updateArt();
    }

    /// <summary>
    /// Creates the tower's spectre, or strengthens it, and shows it in the spectre window.
    /// </summary>
    public void creer_renforcer_Spectre()
    {
        if (spectre == null) spectre = new SpectreDeTour(this);
        else spectre.renforcer();
        if (SpectreDeTour.fenetre != null)
        {
            if (SpectreDeTour.fenetre.etat == 0) SpectreDeTour.fenetre.execution(false);
            SpectreDeTour.fenetre.maj(spectre);
        }
    }

    public Vector3 getCrdToVirt() { return transform.localPosition + devant; }

    public Tour getPassage() { return getByID(passageVers); }

    public string getPassageNom() { return Territoire.getByID(getPassage().type_secteur).Nom; }
}
