/*
 * Window of an overvehicle that keeps its riders by seat index and can report whether a driver is
 * seated.
 */
using System.Collections.Generic;

/// <summary>
/// Fenêtre d'un overvéhicule. utilisateurListe : 0 conducteur, 1 passager.
/// </summary>
public class ActionsOvervehicule : ActionsF
{
    public List<string> utilisateurListe = new List<string>();

    public ActionsOvervehicule(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }

    public bool conducteurExistant()
    {
        // Seat 0 is the driver: an empty list or an empty string in seat 0 both count as no
        // driver.
        return utilisateurListe.Count > 0 && utilisateurListe[0] != string.Empty;
    }
}
