/*
 * Checks pointer input in the example's game scene by simulating it through EngineHost. Each test
 * first reloads GameScene with Jeu.Charger, so engine state and preferences start fresh. It then
 * scripts clicks, hovers, GUI button presses and frame steps, and asserts on object colours,
 * component state, GUI labels and logs. All tests but the forwarder test end by requiring
 * EngineHost.exceptions to be empty, so an exception thrown by any script during the run fails
 * them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Touches, raycast hooks and the render-mode toggle, in the example's game scene.
/// </summary>
public class InputTests
{
    static Color Couleur(string marqueur)
    {
        // GameObject.Find sees only active objects, so a hidden or missing marker makes this line
        // throw instead of returning a colour.
        return GameObject.Find(marqueur).GetComponent<MeshRenderer>().material.color;
    }

    [Fact]
    public void LeDetectiveSaitQuelObjetUnClicATouche()
    {
        Jeu.Charger("GameScene");
        ClickAndTouchDetective d = ClickAndTouchDetective.Instance;
        GameObject m1 = GameObject.Find("Marqueur1"), m2 = GameObject.Find("Marqueur2");
        // The singleton Instance must be the very component on the scene's detective object, not a
        // second copy.
        Assert.Same(GameObject.Find("ClickAndTouchDetective").GetComponent<ClickAndTouchDetective>(), d);
        Assert.False(d.WasObjectTouched(m1));
        // The touch flag is set by the click itself and only for the hit object, so m2 stays
        // false.
        EngineHost.Click("Marqueur1");
        Assert.True(d.WasObjectTouched(m1));
        Assert.False(d.WasObjectTouched(m2));
        // After two frames the flag has cleared, so WasObjectTouched reports only a recent touch.
        EngineHost.Frames(2);
        Assert.False(d.WasObjectTouched(m1));
        // A click on another object must not bring back the flag for m1.
        EngineHost.Click("BoutonPause");
        Assert.False(d.WasObjectTouched(m1));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void ChaqueToucheFaitTournerLaCouleurDeSonSeulMarqueur()
    {
        Jeu.Charger("GameScene");
        Assert.Equal(Color.red, Couleur("Marqueur1"));
        // Four clicks over a three-colour cycle: red goes to yellow, green, back to red, then
        // yellow again, which proves the wrap-around.
        Color[] attendu = { Color.yellow, Color.green, Color.red, Color.yellow };
        foreach (Color c in attendu)
        {
            EngineHost.Click("Marqueur1");
            EngineHost.Frames(1);
            Assert.Equal(c, Couleur("Marqueur1"));
            // Marqueur2 stays red after every click, so a touch recolours only the marker that was
            // hit.
            Assert.Equal(Color.red, Couleur("Marqueur2"));
        }
        Assert.Contains("Marqueur1", EngineHost.debugLog);
        Assert.Contains("Marqueur2", EngineHost.debugLog);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void BaseObjectDemarreUneFoisPuisMetAJourChaqueImage()
    {
        Jeu.Charger("GameScene");
        // Fifty frames pass, yet exactly one "Marqueur1" log line must exist, and the colour is
        // still red, so plain frames change nothing.
        EngineHost.Frames(50);
        // CustomStart once, with _gameObject already its object
        Assert.Single(EngineHost.debugLog.FindAll(l => l == "Marqueur1"));
        Assert.Equal(Color.red, Couleur("Marqueur1"));
        // CustomUpdate still runs on later frames
        EngineHost.Click("Marqueur1");
        EngineHost.Frames(1);
        Assert.Equal(Color.yellow, Couleur("Marqueur1"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LeBoutonDeRenduBasculeControleEtPlansEnsemble()
    {
        Jeu.Charger("GameScene");
        RenderBufferControl rbc = GameObject.Find("CameraRendu").GetComponent<RenderBufferControl>();
        GameObject plans = GameObject.Find("PlansRendu");
        Camera cam = rbc.GetComponent<Camera>();
        // The scene starts in render-texture mode: the button offers Normal, and the camera draws
        // into the control's own texture.
        Assert.Contains("Switch to Normal", EngineHost.guiLabels);
        Assert.Same(rbc.renderTexture, cam.targetTexture);
        EngineHost.ClickGUI("Switch to Normal");
        EngineHost.Frames(2);
        // One press disables the control, hides the planes, clears the camera target and swaps the
        // label.
        Assert.False(rbc.enabled);
        Assert.False(plans.activeSelf);
        Assert.Null(cam.targetTexture);
        Assert.Contains("Switch to RenderTexture", EngineHost.guiLabels);
        Assert.DoesNotContain("Switch to Normal", EngineHost.guiLabels);
        EngineHost.ClickGUI("Switch to RenderTexture");
        EngineHost.Frames(2);
        Assert.True(rbc.enabled);
        Assert.True(plans.activeSelf);
        // Switching back restores the same texture instance, not a new one.
        Assert.Same(rbc.renderTexture, cam.targetTexture);
        Assert.Contains("Switch to Normal", EngineHost.guiLabels);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LeTransmetteurDonneLaCameraQueRequireComponentAjoute()
    {
        Jeu.Charger("GameScene");
        RaycastForwarder rf = GameObject.Find("CameraRendu").GetComponent<RaycastForwarder>();
        Assert.True(rf.CanForward());
        Assert.NotNull(rf.GetCamera());
        // The camera the forwarder hands out is the Camera on its own object.
        Assert.Same(rf.GetComponent<Camera>(), rf.GetCamera());
    }

    [Fact]
    public void CliquerUnGuideSurLaCarteLeCentreEtOuvreSaCarteCom()
    {
        Jeu.Charger("GameScene");
        LyokoGuide odd = LyokoGuide.getByName("odd");
        // Before the click the guide has no com card, so the card seen later comes from the click.
        Assert.False(odd.hasComCarte());
        EngineHost.Click("lyokoGuide_odd");
        EngineHost.Frames(30);
        // After 30 frames the strategic camera follows the guide's transform and the map shows its
        // territory.
        Assert.Same(odd.transform, ActionsF.carteVirtuelle.camStrategicRTS.FollowTarget);
        Assert.Same(odd.territoire, ActionsF.carteVirtuelle.territoireAffiche);
        Assert.True(odd.hasComCarte());
        Assert.True(ActionsComCarte.getByID(odd.numero_Ca).isVisible());
        Assert.Empty(EngineHost.exceptions);
    }

    /// <summary>
    /// Temoin appends the name of each raycast hook in call order, so the test can compare the full
    /// sequence.
    /// </summary>
    class Temoin : LyokoElement
    {
        public List<string> appels = new List<string>();
        public override void OnMouseDownRaycast() { appels.Add("down"); }
        public override void OnMouseUpRaycast() { appels.Add("up"); }
        public override void OnMouseOverRaycast() { appels.Add("over"); }
        public override void OnMouseExitRaycast() { appels.Add("exit"); }
    }

    [Fact]
    public void LesQuatreCrochetsAtteignentLElementSousLePointeur()
    {
        Jeu.Charger("GameScene");
        Temoin t = GameObject.Find("clef1").AddComponent<Temoin>();
        EngineHost.Hover("clef1");
        EngineHost.Click("clef1");
        EngineHost.Exit("clef1");
        // Clicking clef2 after exiting clef1 must add nothing to clef1's list, so the list holds
        // exactly these four entries.
        EngineHost.Click("clef2");
        Assert.Equal(new List<string> { "over", "down", "up", "exit" }, t.appels);
        Assert.Empty(EngineHost.exceptions);
    }
}
