/*
 * Holds the mission state in static fields shared by every caller and steps through it.
 * initMission clears the state. initEtape starts the current step: it opens the journal board and
 * begins that step's conditions, or it wins the game when the step counter equals etapesTotal.
 * conditionSuivante advances the condition counter, and initCondition hands over to initTransition
 * once that counter reaches conditionsTotal. additionalInit sets game-wide flags according to the
 * mission ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionGestion
{

    public static int ID;
    public static List<int> tableauEtapes;
    public static string nom;
    public static bool wait;
    public static bool resultat;
    public static clipMENUMISSIONS graph;
    public static int conditionActuelle;
    /// <summary>
    /// deleteAll sets this back to 99. A step moves to its transition only when conditionActuelle
    /// reaches this value.
    /// </summary>
    public static int conditionsTotal= 99;
    public static int etapeActuelle;
    public static int etapesTotal= 99;
    public static GameObject stageControl;
    public static bool volMemoireAelita_toGameOver;


    public static void initMission()
    {
         deleteAll();
    }

    public static void deleteAll()
    {
        tableauEtapes = new List<int>();
        wait = false;
        resultat = false;
        conditionActuelle = 0;
        conditionsTotal = 99;
        etapeActuelle = 0;
        etapesTotal = 99;
    }

    public static void definir(int id)
    {
        ID = id;
    }

    private static void calculTotalConditions()
    {
    }

    public static void addCondition(string nomCondition, string conditionTexte, string conditionInfo, int temps, List<string> suite)
    {     
        ActionsF.journalJeremie.affCondition(nomCondition, conditionTexte, conditionInfo);
    }

    public static void etapeSuivante()
    {
        etapeActuelle++;
    }

    /// <summary>
    /// Clearing wait first lets ConditionISWaitClic set it again for the new condition.
    /// </summary>
    public static void conditionSuivante()
    {
        wait = false;
        conditionActuelle++;
        initCondition();
    }

    public static void initCondition()
    {
        if (conditionActuelle < conditionsTotal)
        {
            Debug.Log(">mission>addCondition");
        }
        else
        {
            initTransition();
        }
    }

    public static void initTransition()
    {
        Debug.Log(">mission>transition");
    }

    public static void initEtape()
    {
        Debug.Log(">mission>étape initialisée : " + etapeActuelle + "/" + etapesTotal);
        conditionActuelle = 0;
        // With etapesTotal at its default of 99, a counter of 3 starts step 3, while a counter
        // equal to the total, such as 99 of 99, calls gameWin instead.
        if (etapeActuelle != etapesTotal)
        {
            calculTotalConditions();

            if (conditionActuelle == 0)
            {
                ActionsF.journalJeremie.ouvrirPlanche();
            }
            MissionGestion.initCondition();
        }
        else
        {
            GameScene.gameWin();
        }
    }

    private static void conditionVerif()
    {
    }

    /// <summary>
    /// Sets wait at most once; suiteWAIT clears it again before moving to the next condition.
    /// </summary>
    public static void ConditionISWaitClic()
    {
        if (!wait)
        {
            wait = true;
        }
    }

    private static void suiteWAIT()
    {
        razSuiteButton();
        MissionGestion.conditionSuivante();
    }

    private static void razSuiteButton()
    {
        MissionGestion.wait = false;        
    }

    public static void ConditionISWaitClic_BarreDroit()
    {
    }

    private static void timerFinish()
    {
    }

    private static void illuminer(GameObject mc)
    {
    }

    public static void chargeMenu(string msg)
    {
    }

    public static void goMission()
    {
    }

    public static void deleteMenu()
    {
    }

    public static void tempsEcouler(string msg)
    {
    }

    public static void additionalInit()
    {
        ActionsF.journalJeremie.ouvrir();
        LyokoGuerrier.codeTerreObligatoire = false;
        VarG.meduseFonction.dispo = false;
        VarG.gardienFonction.dispo = false;
        ActionsF.reboot.dispo = false;
        ActionsF.connexionLyoko.autoConnexion = true;
        Camps.xana.modifADNActives = false;
        volMemoireAelita_toGameOver = true;

        // For example, ID 10 clears VarG.william.missionDisponible and
        // GameScene.diffVirtAvailable, while ID 11 leaves both untouched. Costumes are set to 0
        // for IDs below 12 and to 1 from 12 on.
        if(ID <= 10)
        {
            VarG.william.missionDisponible = false;
            GameScene.diffVirtAvailable = false;
        }

        if (ID < 12)
        {
            LyokoGuerrier.allCostumesTo(0);
        }
        else
        {
            LyokoGuerrier.allCostumesTo(1);
        }
    }
}
