using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A link of the other-game page (news, social network, trailer).
/// </summary>
public class ButtonOtherGame : MonoBehaviour, IPointerClickHandler
{
    public Text texte;
    public string url = string.Empty;

    public void setTexte(string key, string newUrl)
    {
        texte.text = MSG.getWord(key);
        url = newUrl;
    }

    /// <summary>
    /// as the menu's link lines: loading filter, fullscreen off, then the browser
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (url == string.Empty) return;
        if (BanqueSonore.Instance != null) BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
        if (MenuBase.filtreChargement != null) MenuBase.filtreChargement.lancer();
        Screen.fullScreen = false;
        Application.OpenURL(url);
    }
}
