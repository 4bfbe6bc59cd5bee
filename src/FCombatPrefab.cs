/// <summary>
/// Contenu de la fenêtre de combat.
/// </summary>
public class FCombatPrefab : FContentPrefab
{
}
