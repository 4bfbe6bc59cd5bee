/*
 * Holds the six credits text fields, which MenuBase fills from MSG each time the credits mode
 * opens.
 */
using UnityEngine.UI;
using UnityEngine;

public class MenuCredits : MonoBehaviour {

    public Text createdBy;
    public Text basedOn;
    public Text thanksBeta;
    public Text thanksTranslators;
    public Text thanksAnonymous;
    public Text thanksSpecial;
}
