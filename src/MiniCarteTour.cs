/*
 * Shows a mini card for one tower. SetTour activates the card, links it to the tower's game
 * object, writes a localised label and a two-digit sector number, then picks the sprite from the
 * tower's state. raz hides the card and resets the number to "00".
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniCarteTour : MiniCarte
{
    public Text TXTWord;

    public Text TXTNum;

    public void SetTour(Tour newTour)
    {
        this.gameObject.SetActive(true);
        linkedPoint = newTour.gameObject;
        TXTWord.text = MSG.getWord("tour");
        // Sector IDs start at zero but display from one, and one-digit results get a leading zero.
        // ID 4 shows "05"; ID 11 shows "12".
        if (linkedPoint.GetComponent<Tour>().ID_de_secteur + 1 < 10)
        {
            TXTNum.text = "0" + (linkedPoint.GetComponent<Tour>().ID_de_secteur + 1);
        }
        else
        {
            TXTNum.text = (linkedPoint.GetComponent<Tour>().ID_de_secteur + 1).ToString();
        }
        updateArt();
    }

    public void raz()
    {
        this.gameObject.SetActive(false);
        TXTNum.text = "00";
    }

    /// <summary>
    /// Needs linkedPoint to be set, which SetTour does before calling this. The checks are not
    /// exclusive: each match overwrites the sprite, so the last true one wins. A KO tower therefore
    /// shows grey whatever activated it. With no match, the previous sprite is kept.
    /// </summary>
    public void updateArt()
    {
        if (linkedPoint.gameObject.GetComponent<Tour>() != null)
        {
            if (linkedPoint.GetComponent<Tour>().isActivatedBy("jeremie"))
            {
                this.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartes_sp, "green");
            }
            if (linkedPoint.GetComponent<Tour>().isActivatedBy("xana"))
            {
                this.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartes_sp, "red");
            }
            if (linkedPoint.GetComponent<Tour>().isActivatedBy("hopper"))
            {
                this.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartes_sp, "white");
            }
            if (linkedPoint.GetComponent<Tour>().isActivatedBy("lyoko"))
            {
                this.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartes_sp, "blue");
            }
            if (linkedPoint.GetComponent<Tour>().isKo())
            {
                this.GetComponent<SpriteRenderer>().sprite = SpriteSheet.getByName(GameScene.miniCartes_sp, "grey");
            }
        }
    }
}
