/// <summary>
/// One entry of the preferences file. type: "level" (a LevelPreference, in list order),
/// "shortcut" (an F-key name) or "games" (total games played).
/// </summary>
public class Config
{
    public string type = string.Empty;
    public string nom = string.Empty;
    public int valeur;
    public string texte = string.Empty;
}
