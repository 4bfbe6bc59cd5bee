using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LeMenuPrincipalAfficheSesLignesTraduites()
    {
        Jeu.Charger("MenuScene");
        Assert.Equal("Quick game", Jeu.Texte("Line2"));
        Assert.Equal("Options", Jeu.Texte("Line3"));
        Assert.Null(GameObject.Find("Line22"));
        Assert.Contains("[sound] musicMenuScene", EngineHost.log);
    }

    [Fact]
    public void LaLigneOptionsOuvreLesOptions()
    {
        Jeu.Charger("MenuScene");
        EngineHost.Click("Line3");
        Assert.Equal(MenuBaseModes.options, MenuBase.currentMenuMode);
        Assert.Equal("Quality : normal", Jeu.Texte("Line0"));
        Assert.Equal("Back", Jeu.Texte("Line22"));
    }
}
