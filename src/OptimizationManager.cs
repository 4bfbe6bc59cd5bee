/*
 * Switches render-texture cameras and image effects between four graphics tiers. FixedUpdate waits
 * until ActionsF reports everything loaded and created, then reads Unity's quality level each
 * physics step. On a change it runs the matching Turn method, records the level, and calls
 * cohesion. cohesion points the UI RawImages at the cameras' current target textures and sets each
 * LyokoGuide's sprite material. LyokoGuideToOptim reads the static qualityLevel, so it can also be
 * called for a single guide outside cohesion.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages overall graphical optimisation according to quality settings
/// </summary>
public class OptimizationManager : MonoBehaviour
{
    public RenderTexture rTex_vmapSD;

    public RenderTexture rTex_vmapHD;

    public RenderTexture rTex_superscanLow;

    public RenderTexture rTex_superscanNormal;

    public RenderTexture rTex_superscanHigh;

    public RenderTexture rTex_lgSD;

    public RenderTexture rTex_lgHD;

    public RenderTexture rTex_lyokoMapSD;

    public RenderTexture rTex_lyokoMapHD;

    public GameObject RTCamVmap;

    public GameObject RTCamSuperscan;

    public GameObject RTCamLocator;

    public GameObject RTCam_LG_virt;

    public GameObject RTCam_LG_virtComplete;

    public GameObject RTCamLyokoMap;

    public UnityStandardAssets.ImageEffects.ColorCorrectionCurves colorCorrection;

    public UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration vignette;

    /// <summary>
    /// This is use as a 'currentQualityLevel' var, because it can be changed while in play
    /// </summary>
    public static int qualityLevel = -99;

    /// <summary>
    /// Starts at -99, a value no quality level takes, so the first check after loading always
    /// counts as a change and applies a tier.
    /// </summary>
    public static int lastQualityLevel = -99;

    /// <summary>
    /// Level 0 uses the default sprite material. Every other value, including -99 before the first
    /// check, uses the additive one.
    /// </summary>
    public static void LyokoGuideToOptim(LyokoGuide lg)
    {
        if (qualityLevel == 0)
        {
            lg.Mcarte.GetComponent<SpriteRenderer>().sharedMaterial = GameScene.defaultSpriteMaterial;
            lg.Mpoint.GetComponent<SpriteRenderer>().sharedMaterial = GameScene.defaultSpriteMaterial;
        }
        else
        {
            lg.Mcarte.GetComponent<SpriteRenderer>().sharedMaterial = GameScene.additiveSpriteMaterial;
            lg.Mpoint.GetComponent<SpriteRenderer>().sharedMaterial = GameScene.additiveSpriteMaterial;
        }
    }

    /// <summary>
    /// Lowest tier: SD or low target textures, with effects disabled rather than lowered.
    /// </summary>
    public void TurnLow()
    {
        //set vmap : super low quality
        RTCamVmap.GetComponent<UnityStandardAssets.ImageEffects.CameraMotionBlur>().enabled = false;
        // The vmap camera's BloomOptimized is not touched here, so it keeps whatever state the
        // previous tier left.
        RTCamVmap.GetComponent<Camera>().targetTexture = this.rTex_vmapSD;
        //set locator : low quality
        RTCamLocator.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = false;
        RTCamLocator.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
        // The locator keeps its existing target texture and only switches it to point filtering,
        // so a texture must already be assigned to that camera.
        RTCamLocator.GetComponent<Camera>().targetTexture.filterMode = FilterMode.Point;
        //set superscan : low quality
        RTCamSuperscan.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = false;
        RTCamSuperscan.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
        RTCamSuperscan.GetComponent<Camera>().targetTexture = this.rTex_superscanLow;
        //set LG conceptions
        RTCam_LG_virt.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
        RTCam_LG_virt.GetComponent<Camera>().targetTexture = this.rTex_lgSD;
        RTCam_LG_virtComplete.GetComponent<Camera>().targetTexture = this.rTex_lgSD;
        //set 'lyokoMap'
        RTCamLyokoMap.GetComponent<Camera>().targetTexture = this.rTex_lyokoMapSD;
        RTCamLyokoMap.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
    }

    /// <summary>
    /// Uses the same cameras as TurnLow, with HD textures for vmap, LG and lyokoMap and a normal
    /// superscan texture. The locator gets cheap bloom, and the locator and lyokoMap stay without
    /// antialiasing.
    /// </summary>
    public void TurnNormal()
    {
        //set vmap : normal quality
        RTCamVmap.GetComponent<UnityStandardAssets.ImageEffects.CameraMotionBlur>().enabled = true;
        RTCamVmap.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
        RTCamVmap.GetComponent<Camera>().targetTexture = this.rTex_vmapHD;
        //set locator : normal quality
        RTCamLocator.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true;
        RTCamLocator.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().quality = UnityStandardAssets.ImageEffects.Bloom.BloomQuality.Cheap;
        RTCamLocator.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
        RTCamLocator.GetComponent<Camera>().targetTexture.filterMode = FilterMode.Bilinear;
        //set superscan : normal quality
        RTCamSuperscan.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true;
        RTCamSuperscan.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().quality = UnityStandardAssets.ImageEffects.Bloom.BloomQuality.Normal;
        RTCamSuperscan.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
        RTCamSuperscan.GetComponent<Camera>().targetTexture = this.rTex_superscanNormal;
        //set LG conceptions
        RTCam_LG_virt.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
        RTCam_LG_virt.GetComponent<Camera>().targetTexture = this.rTex_lgHD;
        RTCam_LG_virtComplete.GetComponent<Camera>().targetTexture = this.rTex_lgHD;
        //set 'lyokoMap'
        RTCamLyokoMap.GetComponent<Camera>().targetTexture = this.rTex_lyokoMapHD;
        RTCamLyokoMap.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
    }

    /// <summary>
    /// Differs from TurnNormal in four ways: normal-quality bloom and antialiasing on the locator,
    /// blur plus the high texture on superscan, and antialiasing on lyokoMap.
    /// </summary>
    public void TurnHigh()
    {
        //set vmap : high quality
        RTCamVmap.GetComponent<UnityStandardAssets.ImageEffects.CameraMotionBlur>().enabled = true;
        RTCamVmap.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
        RTCamVmap.GetComponent<Camera>().targetTexture = this.rTex_vmapHD;
        //set locator : high quality
        RTCamLocator.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true;
        RTCamLocator.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().quality = UnityStandardAssets.ImageEffects.Bloom.BloomQuality.Normal;
        RTCamLocator.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
        RTCamLocator.GetComponent<Camera>().targetTexture.filterMode = FilterMode.Bilinear;
        //set superscan : high quality
        RTCamSuperscan.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true;
        RTCamSuperscan.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().quality = UnityStandardAssets.ImageEffects.Bloom.BloomQuality.Normal;
        RTCamSuperscan.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
        RTCamSuperscan.GetComponent<Camera>().targetTexture = this.rTex_superscanHigh;
        //set LG conceptions
        RTCam_LG_virt.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
        RTCam_LG_virt.GetComponent<Camera>().targetTexture = this.rTex_lgHD;
        RTCam_LG_virtComplete.GetComponent<Camera>().targetTexture = this.rTex_lgHD;
        //set 'lyokoMap'
        RTCamLyokoMap.GetComponent<Camera>().targetTexture = this.rTex_lyokoMapHD;
        RTCamLyokoMap.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
    }

    /// <summary>
    /// Very high is high plus colour correction and vignette. These two effects are switched off
    /// again only in cohesion, for any level other than 3.
    /// </summary>
    public void TurnVeryHigh()
    {
        this.TurnHigh();
        //set image effects
        this.colorCorrection.enabled = true;
        this.vignette.enabled = true;
    }

    /// <summary>
    /// Must run after a Turn method. The RawImages take whatever texture each camera targets at
    /// that moment, so swapping a target texture without calling this leaves the UI showing the old
    /// one.
    /// </summary>
    private void cohesion()
    {
        ActionsF.carteVirtuelle.graph.rawImageVmap.texture = RTCamVmap.GetComponent<Camera>().targetTexture;
        ActionsF.superscan.graph.rawImage.texture = RTCamSuperscan.GetComponent<Camera>().targetTexture;
        ActionsF.transition.graph.choiceLG.GetComponent<RawImage>().texture = RTCam_LG_virt.GetComponent<Camera>().targetTexture;
        ActionsF.transition.graph.choiceLG.GetComponent<RawImage>().texture = RTCam_LG_virtComplete.GetComponent<Camera>().targetTexture;
        ActionsF.transition.graph.rawLyokoMap.texture = RTCamLyokoMap.GetComponent<Camera>().targetTexture;
        // The lower Turn methods never disable colour correction or vignette, so this step removes
        // them after leaving the very high tier.
        if (qualityLevel != 3)
        {
            this.colorCorrection.enabled = false;
            this.vignette.enabled = false;
        }
        // Reapplies the sprite material to every guide in LyokoGuide.liste, using the qualityLevel
        // just stored.
        foreach (var guide in LyokoGuide.liste)
        {
            LyokoGuideToOptim(guide);
        }
    }

    private void FixedUpdate()
    {
        // Nothing is read or applied until all three ActionsF flags are set; cohesion dereferences
        // ActionsF's windows.
        if (ActionsF.allActionsLoaded && ActionsF.firstLoadConfirmed && ActionsF.allCreated)
        {
            qualityLevel = QualitySettings.GetQualityLevel();
            // Runs once per change, not each step. For example, moving from level 2 to 0 calls
            // TurnLow and cohesion once; later steps see lastQualityLevel equal to 0 and do
            // nothing.
            if (lastQualityLevel != qualityLevel)
            {
                // A level outside 0 to 3 matches no tier, but lastQualityLevel and cohesion are
                // still updated.
                if (qualityLevel == 0)
                {
                    TurnLow();
                }
                if (qualityLevel == 1)
                {
                    TurnNormal();
                }
                if (qualityLevel == 2)
                {
                    TurnHigh();
                }
                if (qualityLevel == 3)
                {
                    TurnVeryHigh();
                }
                lastQualityLevel = qualityLevel;
                this.cohesion();
                Debug.Log("newQualityLevel: " + qualityLevel);
            }
        }
    }
}
