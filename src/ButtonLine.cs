using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One line of the main or pause menu. MenuBase.MenuButtonAction decides what each id does in the
/// current mode; a line that gets no setText for the mode stays hidden.
/// </summary>
public class ButtonLine : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public int id;
    /// <summary>
    /// the label; the Text of this object when left empty
    /// </summary>
    public Text texteLigne;

    public string descriptionKey = string.Empty;
    /// <summary>
    /// set by setOnOff: feature off in this version, hovering shows indispoVersion
    /// </summary>
    public bool disabled;

    public void initFirst()
    {
        if (texteLigne == null) texteLigne = GetComponent<Text>();
    }

    /// <summary>
    /// hides and clears the line, then lets MenuBase show it again for the new mode
    /// </summary>
    public void initialiser()
    {
        gameObject.SetActive(false);
        texteLigne.text = string.Empty;
        descriptionKey = string.Empty;
        disabled = false;
        MenuBase.MenuButtonAction(this, BtnLineAction.Init);
    }

    /// <summary>
    /// label = texte (translated when traduire), then " : valeur" when there is a value.
    /// on/off and GameAuthor are keys, the other values come already translated.
    /// </summary>
    public void setText(BtnLineAction action, string texte, string valeur, bool traduire, bool avecDescription = false, string cleDescription = "")
    {
        if (texte == string.Empty && valeur == string.Empty) // ligne vide (id 22 du menu principal)
        {
            texteLigne.text = string.Empty;
            descriptionKey = string.Empty;
            gameObject.SetActive(false);
            return;
        }
        string s = traduire ? MSG.getWord(texte) : texte;
        if (valeur != string.Empty)
        {
            if (valeur == "on" || valeur == "off" || valeur == "GameAuthor") valeur = MSG.getWord(valeur);
            s += " : " + valeur;
        }
        texteLigne.text = s;
        if (avecDescription) descriptionKey = cleDescription != string.Empty ? cleDescription : texte;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// cycles pref on Click, then shows it (nothing shown when texte is empty: the caller does it)
    /// </summary>
    public void actionB(BtnLineAction action, string texte, LevelPreference pref, bool traduire, bool avecDescription = false)
    {
        if (action == BtnLineAction.Click) pref.Increase();
        if (texte != string.Empty) setText(action, texte, pref.toLevelValue(), traduire, avecDescription);
    }

    public void setOnOff()
    {
        disabled = true;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (gameObject.activeInHierarchy) MenuBase.MenuButtonAction(this, BtnLineAction.Click);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        MenuBase.SetDescription(descriptionKey, !disabled);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        MenuBase.SetDescription(string.Empty, true, true);
    }
}
