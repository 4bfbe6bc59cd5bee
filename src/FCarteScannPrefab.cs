using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Contenu d'une carte de scan / dévirtualisation.
/// </summary>
public class FCarteScannPrefab : FContentPrefab
{
    public Animator anim;
    public Animator sbCharge;
    public CarteGraph CarteChoixBase;
    public CarteGraph CarteDechargement;
    public ActionsCarteScann refActionsCarteScan;
    // barre de charge, déplacée dans la barre basse à l'ouverture
    public GameObject sbbarre;
    // le gros bouton rouge
    public Button btnScanner;

    // la fenêtre est créée en veille : Start vient à sa première ouverture, la carte est alors initialisée
    void Start()
    {
        btnScanner.gameObject.name = refActionsCarteScan.nomFenetre + "_scanner";
        btnScanner.onClick.AddListener(refActionsCarteScan.scanner);
    }
}
