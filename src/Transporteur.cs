using System.Collections.Generic;

/// <summary>
/// The transporter between Carthage and the surface territories: who is carried, and its state.
/// </summary>
public static class Transporteur
{
    public static bool actif = false;
    public static bool entreDeux = false;//en cours de transport
    public static List<LyokoGuerrier> lgToSurface = new List<LyokoGuerrier>();
    public static List<LyokoGuerrier> lgToCarthage = new List<LyokoGuerrier>();

    public static void raz()
    {
        actif = false; entreDeux = false;
        lgToSurface.Clear(); lgToCarthage.Clear();
    }
}
