using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Contenu de la fenêtre du spectre de XANA : texte d'état et jauge de charge.
/// </summary>
public class FXanaTerrestrePrefab : FContentPrefab
{
    public Animator anim;
    public GameObject sbbarre;
    public Image sbcharge;
    public Text TXT;
}
