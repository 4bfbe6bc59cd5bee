using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script racine du contenu d'une fenêtre (le prefab REFfcp). Les contenus particuliers en héritent.
/// </summary>
public class FContentPrefab : MonoBehaviour
{
    /// <summary>
    /// Croix de fermeture de la fenêtre, facultative ; ActionsF la relie à fermer().
    /// </summary>
    public Button btnFermer;
}
