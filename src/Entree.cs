/// <summary>
/// Type of LyokoGuide.toucheEntree (inspector field); no member is used.
/// </summary>
public class Entree
{
}
