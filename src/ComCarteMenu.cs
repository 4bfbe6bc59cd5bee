using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Un menu d'une carte de com. Le principal a six boutons (lieux, guerriers, monstres, véhicules,
/// actions, stratégies) ; les secondaires listent les entrées du sous-menu choisi (chosenSMenu).
/// Chaque bouton porte son libellé (Text) et appelle ActionsComCarte.BTN avec son rang.
/// </summary>
public class ComCarteMenu : MonoBehaviour
{
    static string[] clesPrincipal = { "emplacement", "lyokowarriors", "monsters", "overvehicules", "actions", "strategies" };
    public TypeMenu typeMenu;
    public List<Button> boutons = new List<Button>();
    public Button croix;
    public ActionsComCarte action;
    // action de chaque bouton quand le menu liste les actions de la tour
    public List<TypeButtonAction> actionsBoutons = new List<TypeButtonAction>();

    public void initialisation(ActionsComCarte a)
    {
        action = a;
        actionsBoutons.Clear();
        for (int i = 0; i < boutons.Count; i++)
        {
            int index = i;
            boutons[i].gameObject.name = a.nomFenetre + "_" + typeMenu + i;
            boutons[i].onClick.AddListener(() => action.BTN(typeMenu, index, actionsBoutons[index]));
            actionsBoutons.Add(TypeButtonAction.none);
        }
        if (croix != null)
        {
            croix.gameObject.name = a.nomFenetre + "_" + typeMenu + "_croix";
            croix.onClick.AddListener(clicCroix);
        }
    }

    /// <summary>
    /// La croix du principal efface l'objectif ; celle d'un secondaire annule la récupération de
    /// données et revient au menu principal hors d'une tour.
    /// </summary>
    void clicCroix()
    {
        if (typeMenu == TypeMenu.principal)
        {
            action.BTNcross(typeMenu, TypeButtonAction.none);
            return;
        }
        action.BTNcross(typeMenu, action.chosenSMenu == SecondaryMenu.actions ? TypeButtonAction.retrieveData : TypeButtonAction.none);
        if (!action.guideCible.INtour)
            action.quitMenuSecondaire();
    }

    public void affichage(bool anime)
    {
        gameObject.SetActive(true);
        textUpdate();
    }

    public void desaffichage(bool anime)
    {
        gameObject.SetActive(false);
    }

    public void textUpdate()
    {
        List<string> libelles = new List<string>();
        for (int i = 0; i < actionsBoutons.Count; i++)
            actionsBoutons[i] = TypeButtonAction.none;
        LyokoGuide g = action.guideCible;
        if (typeMenu == TypeMenu.principal)
        {
            foreach (string cle in clesPrincipal)
                libelles.Add(MSG.getWord(cle));
        }
        else if (g != null)
        {
            switch (action.chosenSMenu)
            {
                case SecondaryMenu.emplacement:
                    if (g.territoire != null)
                        foreach (LyokoElement e in g.territoire.listeEmplacements)
                            libelles.Add(e.nom);
                    break;
                case SecondaryMenu.lyokowarriors:
                case SecondaryMenu.monsters:
                case SecondaryMenu.overvehicules:
                    // même ordre que la liste que BTN reconstruit au clic
                    LgTypes t = action.chosenSMenu == SecondaryMenu.lyokowarriors ? LgTypes.LyokoGuerrier : action.chosenSMenu == SecondaryMenu.monsters ? LgTypes.Monstre : LgTypes.Overv;
                    foreach (LyokoGuide lg in LyokoGuide.GetAllLgIn(g.territoire, t, g))
                        libelles.Add(lg.nomTraduit);
                    break;
                case SecondaryMenu.actions:
                    TypeButtonAction[] liste = g.INtour
                        ? new TypeButtonAction[] { TypeButtonAction.sortirTour, TypeButtonAction.changeSector, TypeButtonAction.retrieveData, TypeButtonAction.codeLyoko, TypeButtonAction.codeEarth }
                        : g.proximité_tour_entrable ? new TypeButtonAction[] { TypeButtonAction.entrerTour } : new TypeButtonAction[0];
                    for (int i = 0; i < liste.Length && i < actionsBoutons.Count; i++)
                    {
                        actionsBoutons[i] = liste[i];
                        libelles.Add(MSG.getWord(liste[i].ToString()));
                    }
                    break;
                default:
                    break;
            }
        }
        for (int i = 0; i < boutons.Count; i++)
        {
            bool visible = i < libelles.Count && (typeMenu != TypeMenu.principal || i != 5 || GameScene.strategiesAvailable);
            boutons[i].gameObject.SetActive(visible);
            if (visible)
                boutons[i].GetComponent<Text>().text = libelles[i];
        }
    }
}
