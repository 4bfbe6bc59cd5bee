using UnityEngine;

/// <summary>
/// Fenêtre de la carte virtuelle : la caméra RTS se centre sur un guide ou sur un lieu.
/// </summary>
public class ActionsCarteVirtuelle : ActionsF
{
    public FCarteVirtuellePrefab graph;
    public CamStrategicRTS camStrategicRTS;
    public Territoire territoireAffiche;

    public ActionsCarteVirtuelle(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FCarteVirtuellePrefab>();
        camStrategicRTS = graph.camStrategicRTS;
    }

    public override void onOpenStarted()
    {
        majAff_lyokoG();
    }

    /// <summary>
    /// La caméra suit le guide ; la carte montre son territoire, la cible est sur lui et la ligne
    /// va à son objectif.
    /// </summary>
    public void centrer(LyokoGuide lg)
    {
        camStrategicRTS.FollowTarget = lg.transform;
        GameScene.Instance.targetFX.FX_at(lg);
        GameScene.Instance.objectiveLine.SetTarget(lg, null, true);
        territoireAffiche = lg.territoire;
        majAff_lyokoG();
    }

    public void stopCentrage()
    {
        camStrategicRTS.FollowTarget = null;
        GameScene.Instance.objectiveLine.SetNull();
    }

    public void stopCentrageFor(GameObject go)
    {
        if (camStrategicRTS.FollowTarget == go.transform)
            stopCentrage();
    }

    /// <summary>
    /// Pose la caméra sur un lieu (territoire + position). Les appels passent anime à false : la caméra saute.
    /// </summary>
    public void locstart(CRDManager crd, bool anime)
    {
        territoireAffiche = crd.getTerritoire();
        Vector3 pos = crd.getXYZvirt();
        if (territoireAffiche != null)
            pos += territoireAffiche.graph.transform.position;
        camStrategicRTS.allerA(pos);
        majAff_lyokoG();
    }

    /// <summary>
    /// Liste les guides présents dans le territoire affiché.
    /// </summary>
    public void majAff_lyokoG()
    {
        if (territoireAffiche == null)
        {
            graph.territoireTXT.text = string.Empty;
            return;
        }
        string t = MSG.getWord("territoire") + " " + territoireAffiche.Nom + " :";
        foreach (LyokoGuide lg in LyokoGuide.liste)
            if (lg.territoire == territoireAffiche && lg.nom != string.Empty)
                t += " " + lg.nomTraduit;
        graph.territoireTXT.text = t;
    }
}
