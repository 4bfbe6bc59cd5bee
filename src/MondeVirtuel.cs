using System.Collections.Generic;

/// <summary>
/// The virtual world: its territories are those of the scene (Territoire.liste).
/// </summary>
public class MondeVirtuel
{
    public List<Territoire> listeTerritoires { get { return Territoire.liste; } }
}
