using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wall of a Carthage room (with a Collider); touching it devirtualises a warrior.
/// </summary>
public class MurSalle : MonoBehaviour
{
    public static List<MurSalle> liste = new List<MurSalle>();

    void Awake()
    {
        liste.Add(this);
    }

    void OnDestroy() { liste.Remove(this); }
}
