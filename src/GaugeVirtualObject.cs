/*
 * A UI gauge that moves its shown value one step toward a target each time a shared timer reaches
 * its increment, picking the matching frame from a sprite sheet and updating an optional
 * percentage text. Each instance adds itself to a static list on Start and leaves it on destroy.
 * initialisation starts the one shared timer, and updateTimersFast, called from outside, advances
 * every listed gauge when that timer fires. raz snaps a gauge back to zero and its first frame.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using Edelweiss.Coroutine;
using Attacks;

public class GaugeVirtualObject: MonoBehaviour
{

    public Image gauges;
    public Text pourcentage;
    int currentAvancee;
    public int targetPuissance;
    SafeCoroutine sc;

    //reglages
    public bool bigBars = true;


    /// <summary>
    /// One timer drives every gauge, so all of them step together on the same tick.
    /// </summary>
    public static MainTimer TGauge = new MainTimer(1);
    public static List<GaugeVirtualObject> liste = new List<GaugeVirtualObject>();



    void Start()
    {

        // Instances are added here and removed when destroyed, so the list keeps the live gauges.
        liste.Add(this);


    }

    void OnDestroy() { liste.Remove(this); }

    public static void initialisation()
    {

        TGauge.Start();

    }

    /// <summary>
    /// Only the target changes here; the shown value catches up one unit per tick in
    /// Animerscannerpower.
    /// </summary>
    public void UpdateJaugesValue(int NEWtargetPuissance)
    {
        targetPuissance = NEWtargetPuissance;
    }

    public static void updateTimersFast()
    {
        if (TGauge.incrementReach())
        {

            foreach (GaugeVirtualObject gvo in liste)
            {

                gvo.Animerscannerpower();

            }




        }

    }

    public void raz()
    {

        currentAvancee = 0;

        if (pourcentage != null)
        {
            pourcentage.text = "0%";
        }
        if (bigBars)
        {
            gauges.sprite = SpriteSheet.getByName(GameScene.gaugeL_sp, "sps_gaugeL_0");
        }
        else
        {
            gauges.sprite = SpriteSheet.getByName(GameScene.scannerGreen_sp, "sps_scanner_green_0");
        }

    }

    /// <summary>
    /// Moves currentAvancee by one toward targetPuissance, so going from 37 to 40 takes three
    /// ticks. Frames are numbered from 0, so value v shows frame v-1. A value above 100 keeps frame
    /// 99 while the text still shows the real value, for example 120%.
    /// </summary>
    void Animerscannerpower()
    {
        if (targetPuissance > currentAvancee)
        {
            currentAvancee++;
        }
        else if (targetPuissance < currentAvancee)
        {

            currentAvancee--;

        }

        // At zero or below the sprite is left as it is; raz is what sets frame 0.
        if (currentAvancee > 0)
        {//sinon l'aquarium commence a 0%
            int maxCA = currentAvancee;
            if (currentAvancee > 100)
            {
                maxCA = 100;
            }
            if (bigBars)
            {
                gauges.sprite = SpriteSheet.getByName(GameScene.gaugeL_sp, "sps_gaugeL_" + (maxCA - 1));
            }
            else
            {
                gauges.sprite = SpriteSheet.getByName(GameScene.scannerGreen_sp, "sps_scanner_green_" + (maxCA - 1));
            }
        }

        if (pourcentage != null)
        {
            pourcentage.text = currentAvancee + "%";
        }
    }
}
