using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Classe héritière d'ActionsF.
/// ActionsCarteScann est la classe qui possède les instructions de la Fenêtre de Scann.
/// </summary>

public class ActionsCarteScann : ActionsF
{
    // To share easily a ActionsCarteScann
    static public List<ActionsCarteScann> listeDevirt = new List<ActionsCarteScann>();
    /// <summary>
    /// The first four cards built go to listeScan, and every later card goes to listeDevirt.
    /// </summary>
    static public List<ActionsCarteScann> listeScan = new List<ActionsCarteScann>();
    
    public int numero;
    public bool inChargeSuite = false;
    public LyokoGuerrier LGselect;
    public FCarteScannPrefab graph;
    
    public bool typeDevirtSansTransition=false;
    public bool scannedWhenOpen = false;
    public bool isTransitionCard = false;
    
    public ActionsCarteScann (string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base (REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX,sizeY)
    {
        // Card 0 of the scan list is the transition card, parented under the transition window by
        // setTheParent. Cards built after the fourth are devirtualization cards that start their
        // animation as soon as they open.
        if (listeScan.Count < 4)
        {
            numero = listeScan.Count;
            listeScan.Add(this);
            if (numero == 0)
            {
                isTransitionCard = true;
            }
        } else
        {
            numero = listeDevirt.Count;
            typeDevirtSansTransition = true;
            listeDevirt.Add(this);
        }
    }


    /// <summary>
    /// Method 'initialisation' is called upon the creation of the fenetreGameObject
    /// (the window).
    /// Since it is created in standby, ActionsCarteScann does not know the script
    /// of its window until it is previously filled here.
    /// </summary>

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FCarteScannPrefab>();
        graph.CarteChoixBase.setLGref(null);
        graph.CarteDechargement.setLGref(null);
        graph.refActionsCarteScan = this;
    }

    static public void razListe()
    {
        // Both lists are static and outlive the scene; they are cleared so that cards built later
        // are numbered from 0 again.
        listeDevirt.Clear();
        listeScan.Clear(); 
    }

    // In case of the scanning card, the window is childcopied in the ActionsTransition window (=the one with the big red scanner button in the middle of the screen). As DOTween needs to affect the transform of the Fgameobject, the parent cannot be a subwindow.
    public void setTheParent()
    {
        if (isTransitionCard)
        {
            // Only the transition card is moved; other cards keep their parent.
            fGameObject.transform.SetParent(transition.fGameObject.transform);
        }
    }

    ///<inheritdoc/>
    public override void onOpenStarted()
    {
        graph.sbbarre.transform.SetParent(GetBarreBasse().transform, true);
        graph.sbbarre.transform.localScale = new Vector3(1f, 1f, 1f);
        graph.sbbarre.transform.localPosition = new Vector3(graph.sbbarre.transform.localPosition.x, -8f, 1f);
        
        graph.anim.Play("carteGraphVirt_appearReverse", -1, 1f);
    }
    ///<inheritdoc/>
    public override void onOpenFinished()
    {
        // Cards scanned at open time play the devirtualization appearance with a full
        // virtualization gauge; other cards play the normal appearance with a full
        // devirtualization gauge.
        inChargeSuite = false;
        if (scannedWhenOpen)
        {
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);
            graph.anim.Play("carteGraphVirt_appearDevirt", -1, 0f);
            graph.sbCharge.Play("sbCharge_virt", -1, 1f);
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);
        }
        else
        {
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);
            graph.anim.Play("carteGraphVirt_appear", -1, 0f);
            graph.sbCharge.Play("sbCharge_devirt", -1, 1f);
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);

        }
        if (typeDevirtSansTransition)
        {
            // This needs LGselect to be set before opening, as openDevirtFor does through charger;
            // a null LGselect fails here.
            devirt(LGselect.nom);
        }
    }

    ///<inheritdoc/>
    public override void onCloseFinished()
    {
        // Clears the selection and both sub-cards so a reused card never shows the previous
        // fighter.
        inChargeSuite = false;
        scannedWhenOpen = false;
        LGselect = null;
        graph.CarteChoixBase.raz();
        graph.CarteDechargement.raz();
        graph.CarteChoixBase.setLGref(null);
        graph.CarteDechargement.setLGref(null);
    }

    /// <summary>
    /// Method 'scanner' is called when the big red button of the scanning card is pressed, to start the devirtualization by update.
    /// </summary>
    
    public void scanner( )
    {
        // With no fighter selected, the button does nothing.
        if (LGselect != null ) 
        {
            // The appearance state is forced to its final frame first, then the virtualization
            // animations start from frame 0.
            graph.anim.Play("carteGraphVirt_appear", -1, 1f);
            graph.sbCharge.Play("sbCharge_devirt", -1, 1f);
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);

            graph.anim.Play("carteGraphVirt_virt", -1, 0f);
            graph.sbCharge.Play("sbCharge_virt", -1, 0f);
            graph.CarteChoixBase.setLGref(LGselect);
            graph.CarteDechargement.setLGref(LGselect);
        }
    }
    // utilisé pour l'affichage si on a pas déjà utilisé la carte
    public void affToScann()
    {
        graph.CarteChoixBase.setLGref(LGselect);
        graph.CarteDechargement.setLGref(LGselect);

        graph.anim.Play("carteGraphVirt_appear", -1, 0f);
        graph.sbCharge.Play("sbCharge_devirt", -1, 1f);
    }

    // utilisé pour l'affichage si on a déjà utilisé la carte
    public void affAlreadyScanned()
    {
        graph.CarteChoixBase.setLGref(LGselect);
        graph.CarteDechargement.setLGref(LGselect);

        graph.anim.Play("carteGraphVirt_appearDevirt", -1, 0f);
    }
    public void charger(LyokoGuerrier LG )
    {
        graph.sbCharge.Play("sbCharge_virt", -1, 1f);
        majPerso(LG);
    }

    public void affDirectScann(LyokoGuerrier LG)
    {
        majPerso(LG);
        graph.anim.Play("carteGraphVirt_appearDevirt", -1, 0f);
    }

    private void majPerso(LyokoGuerrier LG)
    {
        LGselect = LG;
        graph.CarteChoixBase.setLGref(LGselect);
        graph.CarteDechargement.setLGref(LGselect);
    }

    public void majCaracs(int PV, int AP, bool DEF)
    {
        graph.CarteChoixBase.maj(PV, AP, DEF, string.Empty);
        graph.CarteDechargement.maj(PV, AP, DEF, string.Empty);
    }

    public override void raz()
    {
        graph.CarteChoixBase.raz();
        graph.CarteDechargement.raz();
    }

    public void isEnd()
    {
    }


    /// <summary>
    /// Method 'devirt' is called to toggle the devirtualization Animation
    /// </summary>

    public void devirt(string nom)
    {
        // getByName sets LGselect; the stats are zeroed only on transition cards, and cards with
        // typeDevirtSansTransition keep the fighter's values.
        majPerso(LyokoGuerrier.getByName(nom));
        graph.CarteChoixBase.setLGref(LGselect);
        graph.CarteDechargement.setLGref(LGselect);
        if ( ! typeDevirtSansTransition)
        {
            graph.CarteChoixBase.maj(0, 0, false, string.Empty);
            graph.CarteDechargement.maj(0, 0, false, string.Empty);
        }
        graph.anim.Play("carteGraphVirt_devirt", -1, 0f);
        graph.sbCharge.Play("sbCharge_devirt", -1, 0f);
    }
    static public void shutdownLG_forDevirt(LyokoGuide lGuide)
    {
        Debug.Log("CARTESCANN - shutdownLG_forDevirt");
        // The guide is removed from the virtualized list and its command card is closed before
        // shutdown.
        VarG.virtliste.Remove(lGuide.nom);
        if (lGuide.hasComCarte())
        {
            ActionsComCarte.getByID(lGuide.numero_Ca).fermer();
        }
        lGuide.shutdown();
    }

    static public void openDevirtFor(LyokoGuerrier LG)
    {
        foreach(ActionsCarteScann AC in listeDevirt)
        {
            // Only a closed card is used, so each call opens at most one; if all are busy, nothing
            // opens but the message still shows.
            if (AC.etat == 0) // rend pas ouverture à chaque fois qu'on appelle la fonction
            {
                // scannedWhenOpen and the fighter are set after execution; onOpenFinished reads
                // them, so this order only works if opening finishes later.
                AC.execution(true);
                AC.scannedWhenOpen = true;
                AC.raz();
                AC.charger(LG);
                AC.affDirectScann(LG);
                break;
            }
        }
        MSG.aff2("devirt rapide : " + LG.nom);
    }
}
