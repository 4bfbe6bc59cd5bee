using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wall of Carthage's labyrinth (with a Collider), closed while TrapsGuides.labyrintheOuvert is false.
/// </summary>
public class HitLabyrinthe : MonoBehaviour
{
    public static List<HitLabyrinthe> liste = new List<HitLabyrinthe>();

    void Awake()
    {
        liste.Add(this);
    }

    void OnDestroy() { liste.Remove(this); }
}
