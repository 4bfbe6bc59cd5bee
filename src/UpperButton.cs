using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Bouton de la barre du haut : son libellé vient de MSG, un clic ouvre ou ferme sa fenêtre.
/// </summary>
public class UpperButton : MonoBehaviour, IPointerClickHandler
{
    public string cle;
    public Text label;
    /// <summary>
    /// nomFenetre de la fenêtre (ActionsF) que le bouton ouvre et ferme ; vide : aucune.
    /// </summary>
    public string fenetre;

    public void MajName()
    {
        label.text = MSG.getWord(cle);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        ActionsF f = ActionsF.getByName(fenetre);
        if (f == null)
            return;
        if (f.isVisible())
            f.fermer();
        else
            f.execution(true);
    }
}
