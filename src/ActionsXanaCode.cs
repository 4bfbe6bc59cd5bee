using UnityEngine;

/// <summary>
/// Classe héritière d'ActionsF.
/// ActionsXanaCode est la classe qui possède les instructions de la Fenêtre du XanaCode.
/// </summary>

public class ActionsXanaCode : ActionsF
{
    public FXanaCodePrefab graph;
    public int secteurType;
    /// <summary>
    /// ActionsXanaCode herite des attributs d' ActionsF. Voir ActionsF pour plus de détails.
    /// </summary>

    public ActionsXanaCode(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX,sizeY)
    {
       
    }

    /// <summary>
    /// Method 'initialisation' is called upon the creation of the fenetreGameObject
    /// (the window).
    /// Since it is created in standby, ActionsXanaCode does not know the script
    /// of its window until it is previously filled here.
    /// </summary>

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FXanaCodePrefab>();
        // The prefab gets a back reference to this action object, so its buttons can call into it.
        graph.setAction(this);
    }

    ///<inheritdoc/>
    public override void onOpenStarted()
    {
        graph.anm.Play("xanaCodeAnm");
    }
    ///<inheritdoc/>
    public override void onOpenFinished()
    {
        audioSourceFenetre.PlayOneShot(BanqueSonore.Instance.sonXanaCode);
    }
    ///<inheritdoc/>
    public override void onCloseFinished()
    {
        // Start the initiative timer only if it is stopped, so closing the window never restarts a
        // timer that is already running.
        if (Camps.xana.TInitiative.IsRunning() == false)
        {
            Camps.xana.TInitiative.Start();
        }
        // The tower takeover attempt comes after the timer check, so it runs with the initiative
        // timer running.
        Camps.xana.tentativePriseDeControleTour();
    }
}
