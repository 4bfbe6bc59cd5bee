using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Classe héritière d'ActionsF.
/// ActionsAnomalie est la classe qui possède les instructions de la Fenêtre d'Anomalie.
/// </summary>

public class ActionsAnomalie : ActionsF
{
    public FAnomaliePrefab graph;
    public int numero;

    /// <summary>
    /// While false, executionMultiple opens no anomaly window at all.
    /// </summary>
    static public bool activation = true;
    static public List<ActionsAnomalie> liste = new List<ActionsAnomalie>();

    /// <summary>
    /// ActionsAnomalie herite des attributs d' ActionsF. Voir ActionsF pour plus de détails.
    /// </summary>

    public ActionsAnomalie(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {

    }

    /// <summary>
    /// Method 'initialisation' is called upon the creation of the fenetreGameObject
    /// (the window).
    /// Since it is created in standby, ActionsAnomalie does not know the script
    /// of its window until it is previously filled here.
    /// </summary>

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject as FAnomaliePrefab;
        // Each window takes its index in the shared list as its number, so numbers run 0, 1, 2 in
        // creation order.
        numero = liste.Count;
        liste.Add(this);
    }

    ///<inheritdoc/>
    public override void onOpenFinished()
    {
        graph.startTimer(numero);
    }

    ///<inheritdoc/>
    public override void onCloseFinished()
    {
        graph.razTimer();
    }

    public void faireSon()
    {
        if (isVisible())
        {
        }
    }

    /// <summary>
    /// Method 'executionMultiple' opens the first closed anomaly window and displays the message matching the report.
    /// </summary>

    static public void executionMultiple(string rapport = "")
    {
        Debug.Log("anomalieCALLED " + rapport);
        // The loop opens only the first closed window (etat 0) and stops; if every window is open,
        // the report is dropped with no message.
        if (activation)
        {
            for (int i = 0; i < liste.Count; i++)
            {
                if (liste[i].etat == 0)
                {
                    liste[i].ouvrir();
                    // An unknown or empty report still opens a window, just without a message.
                    if (rapport == "erreurCrdVirt")
                    {
                        MSG.aff2(MSG.getWord("virtualization") + " " + MSG.getWord("ErreurCoord") + ": " + MSG.getWord("virtCible") + " " + MSG.getWord("indispo"));
                    }
                    if (rapport == "erreurSectorVirt")
                    {
                        MSG.aff2(MSG.getWord("virtualization") + " " + MSG.getWord("ErreurCoord") + ": " + MSG.getWord("territoire") + " " + MSG.getWord("indispo"));
                    }
                    if (rapport == "scannerFrontiere")
                    {
                        MSG.aff2(MSG.getWord("scanner") + " " + MSG.getWord("indispo") + ": " + MSG.getWord("lyokog") + " " + MSG.getWord("infront"));
                    }
                    if (rapport == "materCodeFrontiere")
                    {
                        MSG.aff2(MSG.getWord("materCode") + " " + MSG.getWord("indispo") + ": " + MSG.getWord("lyokog") + " " + MSG.getWord("infront"));
                    }
                    if (rapport == "adnFrontiere")
                    {
                        MSG.aff2(MSG.getWord("ImpoAdn") + ": " + MSG.getWord("lyokog") + " " + MSG.getWord("infront"));
                    }
                    if (rapport == "noEnergyToRecup")
                    {
                        MSG.aff("noEnergyToRecup");
                    }
                    Debug.Log("ouvertureAnomalie " + rapport);
                    break;
                }
            }
        }
    }
}
