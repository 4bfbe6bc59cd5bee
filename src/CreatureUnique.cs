/// <summary>
/// State of one of XANA's unique creatures (meduse, gardien, kolosse, kalamar): available to XANA,
/// already created once, using its power on a warrior.
/// </summary>
public class CreatureUnique
{
    public bool dispo = true;
    public bool uniqueCree = false;
    public bool utilisePouvoir = false;
    public LyokoGuerrier LGunderControl;

    /// <summary>
    /// Releases the power; nouvellePartie also makes the creature available and not created.
    /// </summary>
    public void RAZ(bool nouvellePartie)
    {
        utilisePouvoir = false;
        LGunderControl = null;
        if (nouvellePartie)
        {
            dispo = true;
            uniqueCree = false;
        }
    }
}
