/// <summary>
/// A camp that can hold towers with its energy. Camp ids: 0 xana, 1 jeremie, 2 hopper, 3 lyoko
/// (the names of Tour.activation).
/// </summary>
public class Camps
{
    public static string[] noms = new string[] { "xana", "jeremie", "hopper", "lyoko" };
    public static Xana xana;

    public int id = 0;
    public EnergieManager energieMANAGER;

    public Camps()
    {
        energieMANAGER = new EnergieManager(this);
    }

    /// <summary>
    /// Sends the tower what holding it costs, so the camp takes it.
    /// </summary>
    public virtual void activerTour(int numTour = 0, bool fromXanaCode = false)
    {
        energieMANAGER.sendTo(Tour.getByID(numTour).energieProfile, DepensesEnergetiques.tour.maintien);
    }

    /// <summary>
    /// Called each frame by GameScene; a camp without timers does nothing.
    /// </summary>
    public virtual void updateTimer()
    {
    }
}
