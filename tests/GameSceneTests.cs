using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game scene of the example: its start, the guides, the windows, missions and the scene's
/// components, through GameScene as the scene joins it.
/// </summary>
public class GameSceneTests
{
    static LyokoGuide G(string nom) { return LyokoGuide.getByName(nom); }

    static void Sans()
    {
        Assert.Empty(EngineHost.exceptions);
    }

    // 1. le départ de la partie
    [Fact]
    public void LaPartieDemarreAvecSesFenetresEtSesHeros()
    {
        Jeu.Charger("GameScene", 5);
        Assert.Equal(5, ActionsComCarte.liste.Count);
        Assert.Equal(4, ActionsCarteScann.listeScan.Count);
        Assert.Equal(5, ActionsCarteScann.listeDevirt.Count);
        Assert.Equal(3, ActionsAnomalie.liste.Count);
        Assert.True(ActionsF.allCreated && GameScene.gCombat != null && Camps.xana != null);
        Assert.Equal(new List<string> { "odd", "ulrich", "yumi" }, VarG.virtliste);
        Assert.Null(G("aelita"));
        Assert.Equal(VarG.foret, G("odd").territoire);
        List<string> ecran = Scenes.Screen();
        Assert.Contains(ecran, l => l.StartsWith("guide: ulrich camp 1 in foret"));
        EngineHost.Click("UpperButton_carteVirtuelle");
        EngineHost.Frames(15);
        Assert.Contains("window: carteVirtuelle", Scenes.Screen());
        Sans();

        // une nouvelle partie repart de registres vides ; Aelita avec aelitaOnLyoko
        SavedPreferences.aelitaOnLyoko.currentValue = 1;
        EngineHost.LoadScene("GameScene");
        EngineHost.Frames(2);
        Assert.Equal(4, LyokoGuide.liste.Count);
        Assert.Equal(5, ActionsComCarte.liste.Count);
        Assert.True(LyokoGuerrier.codeTerreObligatoire);
        SavedPreferences.lyokoOnStartup.currentValue = 0;
        EngineHost.LoadScene("GameScene");
        EngineHost.Frames(2);
        Assert.Empty(LyokoGuide.liste);
        Assert.Empty(VarG.virtliste);
        Sans();
    }
}
