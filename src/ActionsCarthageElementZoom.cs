/// <summary>
/// Fenêtre de Carthage : l'état du tunnel et le territoire qu'il dessert.
/// </summary>
public class ActionsCarthageElementZoom : ActionsF
{
    public bool tunnelOuvert = false;
    public Territoire tunnelChoix;

    public ActionsCarthageElementZoom(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }
}
