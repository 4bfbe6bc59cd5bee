using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Contenu de la fenêtre de transition : choix du guerrier, carte de Lyoko et cases des scanners.
/// </summary>
public class FTransitionPrefab : FContentPrefab
{
    public GameObject choiceLG;
    public RawImage rawLyokoMap;
    public List<Text> cases = new List<Text>();
}
