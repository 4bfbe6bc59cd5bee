/// <summary>
/// Fenêtre de transition (le gros bouton du scanner) ; la carte de scan 0 y est rangée.
/// </summary>
public class ActionsTransition : ActionsF
{
    public FTransitionPrefab graph;

    public ActionsTransition(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FTransitionPrefab>();
        updateCasesNoms();
    }

    /// <summary>
    /// Chaque case affiche le guerrier de VarG.scannliste à son rang, vide sinon.
    /// </summary>
    public void updateCasesNoms()
    {
        for (int i = 0; i < graph.cases.Count; i++)
            graph.cases[i].text = i < VarG.scannliste.Count ? MSG.getWord(VarG.scannliste[i]) : string.Empty;
    }
}
