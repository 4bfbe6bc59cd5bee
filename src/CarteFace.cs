using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Face d'une carte de combat : le nom de l'unité, ou celui du guerrier qu'un clone imite.
/// </summary>
public class CarteFace : MonoBehaviour
{
    public Text nomTXT;
    public string polymorphisme = string.Empty;

    public void polymorpher(string nomPolymorphat)
    {
        polymorphisme = nomPolymorphat;
        nomTXT.text = MSG.getWord(nomPolymorphat);
    }
}
