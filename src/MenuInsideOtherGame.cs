/*
 * Holds the name, description, images and link buttons of the other-game panel, which MenuBase
 * fills according to the chosen game.
 */
using UnityEngine.UI;
using UnityEngine;

public class MenuInsideOtherGame : MonoBehaviour {
    public Image gameMiniature;
    public Image gameScreen;
    public Text gameName;
    public Text gameSubName;
    public Text gameDescription;
    public ButtonOtherGame gameNews;
    public ButtonOtherGame gameSocial;
    public ButtonOtherGame gameTrailer;

    public void initialisation() {

    }
}
