using UnityEngine.UI;

/// <summary>
/// Contenu du superscan : l'image de sa caméra.
/// </summary>
public class FSuperscanPrefab : FContentPrefab
{
    public RawImage rawImage;
}
