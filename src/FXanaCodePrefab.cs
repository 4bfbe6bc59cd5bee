using UnityEngine;

/// <summary>
/// Contenu de la fenêtre du code XANA.
/// </summary>
public class FXanaCodePrefab : FContentPrefab
{
    public Animator anm;
    public ActionsXanaCode action;

    public void setAction(ActionsXanaCode a)
    {
        action = a;
    }
}
