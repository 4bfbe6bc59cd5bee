/// <summary>
/// Modes of the base menu; GameScene opens it in pause.
/// </summary>
public enum MenuBaseModes
{
    nothing, main, pause, options, config_generale, config_xana, partieperso, credits, insideOther, campagne, othergames
}
