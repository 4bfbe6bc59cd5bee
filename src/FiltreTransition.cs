using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen filter between scenes. complete plays the incoming half (fade out, then hidden),
/// lancer the outgoing half (shown, fade in) and then loads the scene of the transition.
/// </summary>
public class FiltreTransition : MonoBehaviour
{
    /// <summary>
    /// optional: its alpha is faded; without it the filter is only shown and hidden
    /// </summary>
    public Image image;
    public float duree = 0.5f;
    bool enCours;

    public void complete(TransitionType t)
    {
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(fondu(1f, 0f, t, false));
    }

    /// <summary>
    /// b is not read: the type alone picks the scene (Results passes false).
    /// </summary>
    public void lancer(TransitionType t, bool b = true)
    {
        if (enCours) return; // un seul chargement
        enCours = true;
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(fondu(0f, 1f, t, true));
    }

    IEnumerator fondu(float debut, float fin, TransitionType t, bool sortant)
    {
        float temps = 0f;
        setAlpha(debut);
        do
        {
            yield return null;
            temps += Time.deltaTime;
            setAlpha(Mathf.Lerp(debut, fin, temps / duree));
        } while (temps < duree);

        if (!sortant)
        {
            gameObject.SetActive(false);
            yield break;
        }
        switch (t)
        {
            case TransitionType.menuToGame:
                MenuBase.AfterFilter("GameScene");
                break;
            case TransitionType.resultToGame:
                Application.LoadLevelAsync("GameScene");
                break;
            case TransitionType.resultToMenu:
                Application.LoadLevelAsync("MenuScene");
                break;
        }
    }

    void setAlpha(float a)
    {
        if (image == null) return;
        Color c = image.color;
        c.a = a;
        image.color = c;
    }
}
