/*
 * Runs the results screen. On Start it plays the success sound, completes the incoming transition,
 * starts the DNA animation and fills the texts with localised words, with each heading ending in
 * an underscore. The two buttons play a select sound and launch a transition back to the game or
 * to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Results : MonoBehaviour
{
    public FiltreTransition filtreTransition;

    public Text recommencer;

    public Text retourMenu;

    public Text titre;

    public Text partieType;

    public Text resultats;

    public Animator DNA;

    private void Start()
    {
        filtreTransition.gameObject.SetActive(true);
        BanqueSonore.Instance.sourceMusic.PlayOneShot(BanqueSonore.Instance.sonResultReussi);
        filtreTransition.complete(TransitionType.initResults);
        DNA.Play("adnResultAnim");
        titre.text = MSG.getWord("resultats") + "_";
        partieType.text = MSG.getWord(VarG.gameType_Untranslated) + "_";
        recommencer.text = MSG.getWord("mission_restart") + "_";
        retourMenu.text = MSG.getWord("menuprincipal") + "_";
        // The results body shows only a fixed localised message; no game figures are read here.
        resultats.text = MSG.getWord("indispoVersion");
    }

    public void btnToRestart()
    {
        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
        // Passes false with both button transitions.
        filtreTransition.lancer(TransitionType.resultToGame, false);
    }

    public void btnToMenu()
    {
        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
        filtreTransition.lancer(TransitionType.resultToMenu, false);
    }
}
