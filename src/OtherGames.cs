/// <summary>
/// Enum naming two other games, lyokowanderer and doctorwho.
/// </summary>
public enum OtherGames
{
    lyokowanderer, doctorwho
}
