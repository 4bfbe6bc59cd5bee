using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Carte d'une unité en combat, créée par GestionnaireCombat avec new : elle crée son propre objet.
/// </summary>
public class CarteCombat
{
    /// <summary>
    /// Parent des cartes de combat (donné par GameScene) ; à la racine si null.
    /// </summary>
    static public Transform conteneur;
    static int compteur = 0;

    public GameObject gameObject;
    public Transform transform;
    public CarteFace carteface;

    public CarteCombat()
    {
        gameObject = new GameObject("carteCombat" + compteur++);
        transform = gameObject.transform;
        if (conteneur != null)
            transform.SetParent(conteneur, false);
        carteface = gameObject.AddComponent<CarteFace>();
        carteface.nomTXT = gameObject.AddComponent<Text>();
    }
}
