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
    public Button btnAction0;
    public Button btnAction2;
    public Button btnAction3;

    // la fenêtre est créée en veille : Start vient à sa première ouverture, la carte est alors initialisée
    void Start()
    {
        ActionsComCarte a = menuPrincipal.action;
        btnAction0.gameObject.name = a.nomFenetre + "_action0";
        btnAction0.onClick.AddListener(a.action0);
        btnAction2.gameObject.name = a.nomFenetre + "_action2";
        btnAction2.onClick.AddListener(a.action2);
        btnAction3.gameObject.name = a.nomFenetre + "_action3";
        btnAction3.onClick.AddListener(a.action3);
    }

    /// <summary>
    /// Donne la carte graphique qui affiche les caractéristiques du guerrier.
    /// </summary>
    public CarteGraph addCG()
    {
        return carteanim;
    }
}
