using UnityEngine;

/// <summary>
/// Mini carte de la carte virtuelle, liée à un point du monde.
/// </summary>
public class MiniCarte : MonoBehaviour
{
    public GameObject linkedPoint;
}
