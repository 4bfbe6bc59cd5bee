/// <summary>
/// Fenêtre du reboot ; dispo dit si la procédure est disponible (les missions la coupent).
/// </summary>
public class ActionsReboot : ActionsF
{
    public bool dispo = true;

    public ActionsReboot(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }
}
