/// <summary>
/// Fenêtre de matérialisation d'Aelita (code Terre entré dans une tour active).
/// </summary>
public class ActionsMatAelita : ActionsF
{
    public ActionsMatAelita(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }

    /// <summary>
    /// Ouvre la fenêtre et dévirtualise Aelita pour la matérialiser.
    /// </summary>
    public void lancer()
    {
        ouvrir();
        int id = LyokoGuide.identifierGuide("aelita");
        if (id != 999)
            LyokoGuide.getByID(id).devirtR(false);
    }
}
