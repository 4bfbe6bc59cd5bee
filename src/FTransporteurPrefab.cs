/// <summary>
/// Contenu de la fenêtre du transporteur.
/// </summary>
public class FTransporteurPrefab : FContentPrefab
{
}
