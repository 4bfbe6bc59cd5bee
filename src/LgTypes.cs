/// <summary>
/// Kinds of Lyoko entity: LyokoGuerrier, Monstre or Overv.
/// </summary>
public enum LgTypes
{
    LyokoGuerrier, Monstre, Overv
}
