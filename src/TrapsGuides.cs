/// <summary>
/// State of Carthage's traps: room walls (MurSalle) and labyrinth walls (HitLabyrinthe).
/// </summary>
public static class TrapsGuides
{
    public static bool init = false;//pieges en place
    public static bool labyrintheOuvert = false;
}
