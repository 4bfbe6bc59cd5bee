using UnityEngine;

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
}
