using UnityEngine;

/// <summary>
/// Annexe d'une carte de com, ouverte et fermée par son Animator.
/// </summary>
public class CarteAnnexe : MonoBehaviour
{
    public Animator anim;
}
