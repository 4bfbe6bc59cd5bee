/*
 * Keeps each combat window in a shared static list, numbered in the order their window objects are
 * created, and stores the window's FCombatPrefab script. The open and close hooks do nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;




public class ActionsCombat : ActionsF
{
    static public List<ActionsCombat> liste = new List<ActionsCombat>();
    public int numero;
    public ActionsCombat(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX,sizeY)
    {
    }
    public FCombatPrefab graph;
    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        graph = fenetreGameObject.GetComponent<FCombatPrefab>();
        // numero is read before the add, so it equals this entry's index in liste.
        numero = liste.Count;
        liste.Add(this);
    }

    public override void onOpenFinished()
    {
    }

    public override void onCloseStarted()
    {
    }

    public override void onOpenStarted()
    {
    }

}
