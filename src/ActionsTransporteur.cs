using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Classe héritière d'ActionsF.
/// ActionsTransporteur est la classe qui possède les instructions de la Fenêtre du Transporteur.
/// </summary>

public class ActionsTransporteur : ActionsF
{
    /// <summary>
    /// Territories shown by the previous refresh; majAffichageTerritoires hides every one of them
    /// before the next pass.
    /// </summary>
    private List<Territoire> graphTerritoiresLISTE = new List<Territoire>();
    
    /// <summary>
    /// ActionsTransporteur herite des attributs d' ActionsF. Voir ActionsF pour plus de détails.
    /// </summary>

    public ActionsTransporteur(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {

    }

    /// <summary>
    /// Method 'initialisation' is called upon the creation of the fenetreGameObject
    /// (the window).
    /// Since it is created in standby, ActionsTransporteur does not know the script
    /// of its window until it is previously filled here.
    /// </summary>

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FTransporteurPrefab>();
    }

    public FTransporteurPrefab graph;
    public bool autoFermeture;



    /// <summary>
    /// Hides the territories shown before, then walks the world's territory list, passing over
    /// "carthage" when it is available and counting every other territory in i.
    /// </summary>
    public void majAffichageTerritoires()
    {
        foreach (Territoire T in graphTerritoiresLISTE)
        {
            T.gameObject.SetActive(false);
        }
        int i = 0;
        foreach (Territoire T in VarG.MV_lyoko.listeTerritoires)
        {
            // Only "carthage" is passed over, and only while getIndispo() is false; an unavailable
            // "carthage" is still counted.
            if (!T.getIndispo() && T.Nom == "carthage")
            {
                continue;
            }
            i = i + 1;
        }
    }

    public void majDot()
    {
        foreach (LyokoGuerrier LG in Transporteur.lgToSurface)
        {
            if (LG.isInTransporteur() == true)
            {
            }
        }
        foreach (LyokoGuerrier LG in Transporteur.lgToCarthage)
        {
            if (LG.isInTransporteur() == true)
            {
            }
        }
        if (Transporteur.actif == false)
        {
        }
    }

    public void endAnim()
    {
    }

    /// <summary>
    /// Method 'getdestinationCoords' is used to retrieve the X or Y coordinate
    /// from the destination Territoire on param
    /// </summary>
    public int getdestinationCoords(Territoire destination, int XorY)
    {
        // Returns 0 for any destination and either axis, VarG.carthage included.
        int coord = 0;
        if (destination != VarG.carthage ) //transporter version
        {
        }
        
        return coord;
    }

    public void envoyer(Territoire origine, Territoire destination, bool isThereMoreToCarthage )
    {
        if (Transporteur.entreDeux == false)
        {
        }
    }

}
