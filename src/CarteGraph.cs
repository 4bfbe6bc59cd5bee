using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Carte graphique d'un guerrier : nom, PV, AP, défense et état de blocage.
/// </summary>
public class CarteGraph : MonoBehaviour
{
    public LyokoGuerrier LGref;
    public Text nomTXT;
    public Text PVTXT;
    public Text APTXT;
    public Text DEFTXT;
    public Text modificateurTXT;
    // jauge de super vitesse (cartes de com)
    public Image timerJauge;
    public Text timerTxt;
    // effets de perte / regain, allumés par ActionsComCarte
    public GameObject pertePV;
    public GameObject regainPV;
    public GameObject regainAP;
    public GameObject perteAP;

    public void setLGref(LyokoGuerrier lg)
    {
        LGref = lg;
        nomTXT.text = lg != null ? MSG.getWord(lg.nom) : string.Empty;
    }

    /// <summary>
    /// Met à jour les caractéristiques ; un nom vide garde celui du guerrier de référence.
    /// </summary>
    public void maj(int PV, int AP, bool DEF, string nom)
    {
        if (nom != string.Empty)
            nomTXT.text = MSG.getWord(nom);
        PVTXT.text = "PV " + PV;
        APTXT.text = "AP " + AP;
        DEFTXT.text = DEF ? "DEF" : string.Empty;
    }

    public void raz()
    {
        LGref = null;
        nomTXT.text = PVTXT.text = APTXT.text = DEFTXT.text = string.Empty;
        MAJ_modificateur(1);
        foreach (GameObject g in new GameObject[] { pertePV, regainPV, regainAP, perteAP })
            if (g != null)
                g.SetActive(false);
    }

    /// <summary>
    /// blocageATT : 1 libre, 2 supersmoke, 4 gel, 5 confusion.
    /// </summary>
    public void MAJ_modificateur(int blocageATT)
    {
        string cle = string.Empty;
        if (blocageATT == 2) cle = "blocSupersmoke";
        else if (blocageATT == 4) cle = "blocGel";
        else if (blocageATT == 5) cle = "blocConfusion";
        modificateurTXT.text = cle != string.Empty ? MSG.getWord(cle) : string.Empty;
        modificateurTXT.gameObject.SetActive(cle != string.Empty);
    }
}
