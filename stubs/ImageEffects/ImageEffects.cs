// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): the effect components,
// which only carry enabled (and Bloom.quality). Not the real effects: nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects;

[RequireComponent(typeof(Camera))]
public class PostEffectsBase : MonoBehaviour { }
public class Antialiasing : PostEffectsBase { }
public class Bloom : PostEffectsBase
{
    // This project's copy names the second value Normal.
    public enum BloomQuality { Cheap = 0, Normal = 1 }
    public BloomQuality quality = BloomQuality.Normal;
}
public class BloomOptimized : PostEffectsBase { }
public class BlurOptimized : PostEffectsBase { }
public class CameraMotionBlur : PostEffectsBase { }
public class ColorCorrectionCurves : PostEffectsBase { }
public class VignetteAndChromaticAberration : PostEffectsBase { }
