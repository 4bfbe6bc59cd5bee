/// <summary>
/// Element kinds: Autre, LyokoGuide and Tour.
/// </summary>
public enum ElementTypes
{
    Autre, LyokoGuide, Tour
}
