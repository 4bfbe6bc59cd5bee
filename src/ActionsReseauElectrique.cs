/*
 * Window of the power grid that XANA charges from one of its towers. The window records that tower
 * and shows its number with a translated activation status.
 */
using UnityEngine.UI;

/// <summary>
/// Fenêtre du réseau électrique : XANA le charge depuis une de ses tours.
/// </summary>
public class ActionsReseauElectrique : ActionsF
{
    public bool enCharge = false;
    /// <summary>
    /// Stays -1 until activerCharge stores a tower number.
    /// </summary>
    public int tourCharge = -1;
    public Text etatTXT;

    public ActionsReseauElectrique(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        // etatTXT stays null until this runs, so activerCharge must come after initialisation.
        etatTXT = fenetreGameObject.transform.Find("etat").GetComponent<Text>();
        etatTXT.text = string.Empty;
    }

    public void activerCharge(int numTour)
    {
        tourCharge = numTour;
        enCharge = true;
        ouvrir();
        // With numTour 3 the text reads the translated word for tour, then " 3 : ", then the
        // translated word for activ.
        etatTXT.text = MSG.getWord("tour") + " " + numTour + " : " + MSG.getWord("activ");
    }
}
