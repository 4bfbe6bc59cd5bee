using UnityEngine;

/// <summary>
/// Classe héritière d'ActionsF.
/// ActionsXanaTerrestre est la classe qui possède les instructions de la Fenêtre du XanaTerrestre.
/// </summary>

public class ActionsXanaTerrestre : ActionsF
{
    public FXanaTerrestrePrefab graph;

    /// <summary>
    /// ActionsXanaTerrestre herite des attributs d' ActionsF. Voir ActionsF pour plus de détails.
    /// </summary>

    public ActionsXanaTerrestre(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
       
    }

    /// <summary>
    /// Method 'initialisation' is called upon the creation of the fenetreGameObject
    /// (the window).
    /// Since it is created in standby, ActionsXanaTerrestre does not know the script
    /// of its window until it is previously filled here.
    /// </summary>

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FXanaTerrestrePrefab>();
    }

    /// <summary>
    /// Method 'maj' is called when a virus activates, stating its charge state and its title.
    /// </summary>

    public void maj( SpectreDeTour sp )
    {
        // The gauge is set to zero before the text is built, then set to the threshold, so each
        // call redraws it from empty.
        graph.sbcharge.fillAmount = 0f;
        graph.TXT.text = sp.GetNom() + "\n" + MSG.getWord("etatSpectre") + " : " + sp.GetEtatNom() + "\n" + MSG.getWord("puissanceSpectre") + " : " + sp.puissance + "\n" + MSG.getWord("seuilDegats") + " : " + sp.supercalculateurLink.seuilDegats;

        // A damage threshold of 0 to 100 fills the gauge from 0 to 1; a threshold of 40 gives 0.4.
        // Integer division is avoided by the 100f divisor.
        graph.sbcharge.fillAmount = sp.supercalculateurLink.seuilDegats / 100f;
    }

    ///<inheritdoc/>
    public override void onOpenStarted()
    {
        // The bar is moved under the bottom bar keeping its world position, then its scale and
        // local height are forced so it lines up there.
        graph.sbbarre.transform.SetParent(GetBarreBasse().transform, true);
        graph.sbbarre.transform.localScale = new Vector3(1f, 1f, 1f);
        graph.sbbarre.transform.localPosition = new Vector3(graph.sbbarre.transform.localPosition.x, -8f, 1f);
        graph.sbcharge.fillAmount = 0f;
        graph.anim.Play("xana_spectreAnmLoop");
    }

    ///<inheritdoc/>
    public override void onCloseFinished()
    {
        graph.anim.Play("xana_spectreAnmLoop");
    }

    /// <summary>
    /// Method 'annuler' is called when the window is closed 'manually' and not by the game.
    /// <para> => (XanaTerrestre  cannot be closed without its virus quitting its sector)</para>
    /// </summary>

    public void annuler()
    {
        // The closing animation plays only while the window is opening or open (etat 1 or 2);
        // otherwise annuler does nothing.
        if ( etat == 1 || etat == 2 )
        {
            graph.anim.Play("xana_spectreAnmEnd");
        }
    }
}
