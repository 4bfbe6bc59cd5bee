using UnityEngine.UI;

/// <summary>
/// Contenu de la carte virtuelle : l'image de la caméra et la liste des guides du territoire affiché.
/// </summary>
public class FCarteVirtuellePrefab : FContentPrefab
{
    public RawImage rawImageVmap;
    public CamStrategicRTS camStrategicRTS;
    public Text territoireTXT;
}
