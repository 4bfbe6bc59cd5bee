using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Contenu d'une carte de com : la carte du guerrier, ses trois menus, le bloc d'état et l'annexe.
/// </summary>
public class FComCartePrefab : FContentPrefab
{
    public CarteGraph carteanim;
    public CarteAnnexe annexe;
    public ComCarteMenu menuPrincipal;
    public ComCarteMenu menuSecondaire;
    public ComCarteMenu menuSecondaireD;
    public Animator comGauges;
    public GameObject bloc;
    public Text blocTXT;
    public Text avantages;
    public Text infoAttaques;
    public Text devirtMortelle;
    public Color devMortelleColorON = Color.red;
    public Color devMortelleColorOFF = Color.white;
    public GameObject symbole;
    public Sprite symbAlerte;
    public Sprite symbAudio;

    /// <summary>
    /// Donne la carte graphique qui affiche les caractéristiques du guerrier.
    /// </summary>
    public CarteGraph addCG()
    {
        return carteanim;
    }
}
