using System.Collections;
using Edelweiss.Coroutine;

/// <summary>
/// Journal de décryptage. Le décryptage tourne sur le porteur des coroutines des fenêtres, donc
/// même fenêtre fermée.
/// </summary>
public class ActionsJournalDecrypt : ActionsF
{
    public FJournalDecryptPrefab graph;

    public ActionsJournalDecrypt(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FJournalDecryptPrefab>();
        // une coroutine vide, déjà finie : aucun décryptage en cours
        graph.coroutineTIMERdecryptage = animateur.StartSafeCoroutine(vide());
    }

    IEnumerator vide()
    {
        yield break;
    }

    /// <summary>
    /// Lance un décryptage de la durée donnée (le précédent s'arrête).
    /// </summary>
    public void lancerDecryptage(float secondes)
    {
        if (graph.coroutineTIMERdecryptage.IsRunning)
            graph.coroutineTIMERdecryptage.Stop();
        graph.coroutineTIMERdecryptage = animateur.StartSafeCoroutine(graph.timerDecryptage(secondes));
    }
}
