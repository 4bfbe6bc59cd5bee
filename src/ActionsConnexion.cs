/// <summary>
/// Fenêtre de connexion (à Lyoko ou au coeur virtuel). Connectée si autoConnexion, ou une fois la
/// fenêtre ouverte. Les fenêtres créées avec LYOKOCONNECTneed refusent de s'ouvrir sans connexion Lyoko.
/// </summary>
public class ActionsConnexion : ActionsF
{
    public bool autoConnexion = false;
    public bool connecte = false;

    public ActionsConnexion(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }

    public bool estConnecte()
    {
        return autoConnexion || connecte;
    }

    public override void onOpenFinished()
    {
        connecte = true;
    }
}
