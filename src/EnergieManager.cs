/// <summary>
/// A camp's energy: what it sends to the towers and gets back from them.
/// </summary>
public class EnergieManager
{
    public Camps camp;
    /// <summary>
    /// energy of the camp now placed in towers
    /// </summary>
    public int energieDansTours = 0;

    public EnergieManager(Camps newCamp)
    {
        camp = newCamp;
    }

    public void sendTo(EnergieProfile profile, int quantite)
    {
        energieDansTours += quantite;
        profile.recevoir(this, quantite);
    }
}
