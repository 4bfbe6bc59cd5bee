/*
 * Drives Jérémie's journal window. initialisation finds the planche and three condition texts by
 * child name and hides the planche. ouvrirPlanche opens the window and shows the planche, and the
 * close ends by hiding it again. affCondition writes the mission condition into the three texts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Journal de Jérémie : la condition de mission en cours et la planche des étapes.
/// </summary>
public class ActionsJournalJeremie : ActionsF
{
    public GameObject planche;
    public Text conditionNom;
    public Text conditionTexte;
    public Text conditionInfo;

    public ActionsJournalJeremie(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }

    public override void initialisation(FContentPrefab fenetreGameObject)
    {
        Transform t = fenetreGameObject.transform;
        // The content must have children named exactly "planche", "conditionNom", "conditionTexte"
        // and "conditionInfo".
        planche = t.Find("planche").gameObject;
        conditionNom = t.Find("conditionNom").GetComponent<Text>();
        conditionTexte = t.Find("conditionTexte").GetComponent<Text>();
        conditionInfo = t.Find("conditionInfo").GetComponent<Text>();
        planche.SetActive(false);
    }

    /// <summary>
    /// Ouvre le journal sur sa planche.
    /// </summary>
    public void ouvrirPlanche()
    {
        // If the window is already opening or open, ouvrir returns at once, but the planche is
        // still shown.
        ouvrir();
        planche.SetActive(true);
    }

    public override void onCloseFinished()
    {
        // The planche is hidden only when the close animation ends, so a later plain ouvrir opens
        // the journal without it.
        planche.SetActive(false);
    }

    /// <summary>
    /// The parameters share names with the fields, so this. is needed to reach the fields.
    /// </summary>
    public void affCondition(string nomCondition, string conditionTexte, string conditionInfo)
    {
        conditionNom.text = nomCondition;
        this.conditionTexte.text = conditionTexte;
        this.conditionInfo.text = conditionInfo;
    }
}
