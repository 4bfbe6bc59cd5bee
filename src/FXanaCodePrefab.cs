using UnityEngine;

/// <summary>
/// Contenu de la fenêtre du code XANA. La fin de l'animation du code (xanaCodeAnm, dureeCode
/// secondes après l'ouverture) ferme la fenêtre ; la prise de contrôle suit alors.
/// </summary>
public class FXanaCodePrefab : FContentPrefab
{
    public Animator anm;
    public ActionsXanaCode action;
    public float dureeCode = 2f;
    float ecoule = 0f;

    public void setAction(ActionsXanaCode a)
    {
        action = a;
    }

    void Update()
    {
        if (action == null || action.etat != 2) { ecoule = 0f; return; }
        ecoule += Time.deltaTime;
        if (ecoule >= dureeCode) finCode();
    }

    /// <summary>
    /// Événement de fin de l'animation du code.
    /// </summary>
    public void finCode()
    {
        ecoule = 0f;
        action.fermer();
    }
}
