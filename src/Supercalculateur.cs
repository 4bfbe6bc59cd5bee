/// <summary>
/// Earth-side supercomputer; seuilDegats runs from 0 to 100 and rises with the tower spectres.
/// </summary>
public class Supercalculateur
{
    public int seuilDegats = 0;
}
