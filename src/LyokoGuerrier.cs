using System.Collections.Generic;

/// <summary>
/// A Lyoko warrior (hero). liste keeps them in a fixed order (SavedPreferences.chosenOperator
/// indexes it); each nom is also an MSG word key and the nom of its LyokoGuide once virtualised.
/// </summary>
public class LyokoGuerrier
{
    public static List<LyokoGuerrier> liste = new List<LyokoGuerrier>()
    {
        new LyokoGuerrier("aelita"), new LyokoGuerrier("odd"), new LyokoGuerrier("ulrich"), new LyokoGuerrier("yumi"), new LyokoGuerrier("william")
    };
    public static bool codeTerreObligatoire = false;//aelita doit utiliser le code terre (devirt mortelle)
    public static bool detruireTerritoirePossible = false;

    public string nom;
    public int costume = 0;
    public bool controleXana = false;
    public bool attendsDevirt_mission = false;
    public bool missionDisponible = true;
    public int jaugeAttaqueSpeciale = 0;//0 - 100
    /// <summary>
    /// 0 normal, 1 confusion; 1 to 4 immune to a deadly devirtualisation. Set by XANA's ADN attacks.
    /// </summary>
    public int etatADN = 0;
    /// <summary>
    /// ID_universel of the tower that corrects the ADN state, -1 if none
    /// </summary>
    public int tourCorrectriceADN = -1;
    public bool enDevirt, devirtRapide, devirtMortelle;

    public LyokoGuerrier(string newNom)
    {
        nom = newNom;
    }

    public static LyokoGuerrier getByName(string nom)
    {
        foreach (LyokoGuerrier lg in liste)
            if (lg.nom == nom) return lg;
        return null;
    }

    public static bool isLyokoGuerrier(string nom) { return getByName(nom) != null; }

    public static void allCostumesTo(int newCostume)
    {
        foreach (LyokoGuerrier lg in liste) lg.costume = newCostume;
    }

    /// <summary>
    /// New game: every warrior back to its first state.
    /// </summary>
    public static void razAll()
    {
        foreach (LyokoGuerrier lg in liste)
        {
            lg.controleXana = false; lg.attendsDevirt_mission = false; lg.missionDisponible = true;
            lg.jaugeAttaqueSpeciale = 0; lg.etatADN = 0; lg.tourCorrectriceADN = -1;
            lg.setInDevirt(false, false, false, false);
        }
    }

    public bool isVirt() { return VarG.virtliste.Contains(nom); }

    public LyokoGuide getGuide() { return LyokoGuide.getByName(nom); }

    public int getGuideID() { return LyokoGuide.identifierGuide(nom); }

    public int get_ADN_state() { return etatADN; }

    public int get_TourCorrectrice_ADN() { return tourCorrectriceADN; }

    public void setInDevirt(bool newEnDevirt, bool rapide, bool mortelle, bool attendsMission)
    {
        enDevirt = newEnDevirt; devirtRapide = rapide; devirtMortelle = mortelle; attendsDevirt_mission = attendsMission;
    }

    /// <summary>
    /// A warrior lost in a fall (VarG.perdusliste) is unconscious.
    /// </summary>
    public bool isInconscient() { return VarG.perdusliste.Contains(nom); }

    public string getInconscientMSG() { return nom + " " + MSG.getWord("lgPerdu"); }

    public bool isInTransporteur() { return Transporteur.lgToSurface.Contains(this) || Transporteur.lgToCarthage.Contains(this); }

    public void razAttaqueSpeciale() { jaugeAttaqueSpeciale = 0; }
}
