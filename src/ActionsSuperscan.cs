/// <summary>
/// Fenêtre du superscan.
/// </summary>
public class ActionsSuperscan : ActionsF
{
    public FSuperscanPrefab graph;

    public ActionsSuperscan(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        // Reads the FSuperscanPrefab on the window content itself. graph stays null until
        // initialisation runs, or if the content has no such component.
        graph = fenetreGameObject.GetComponent<FSuperscanPrefab>();
    }
}
