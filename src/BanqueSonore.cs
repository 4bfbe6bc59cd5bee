using UnityEngine;

/// <summary>
/// Sound bank of the scene (one per scene), reached through Instance.
/// </summary>
public class BanqueSonore : MonoBehaviour
{
    public static BanqueSonore Instance;

    public AudioSource sourceMusic;
    public AudioSource sourceBruitagesMenu;
    /// <summary>
    /// the supercomputer's background noise
    /// </summary>
    public AudioSource sourceSuperC;

    public AudioClip musicMenuScene;
    public AudioClip sonMenuBtnSelect;
    public AudioClip sonMenuBtnRetour;
    public AudioClip sonMenuBtnOptionSelect;
    public AudioClip sonResultReussi;
    public AudioClip sonXanaCode;
    public AudioClip bruitSuperC;

    void Awake()
    {
        Instance = this;
    }

    public static void Play(AudioSource source, AudioClip clip, bool loop)
    {
        if (source == null) return;
        source.clip = clip;
        source.loop = loop;
        source.Play();
    }

    /// <summary>
    /// follows SavedPreferences.superComputerBGNoise: plays the noise in a loop, or stops it
    /// </summary>
    public static void checkSuperC_noise()
    {
        if (Instance == null || Instance.sourceSuperC == null) return;
        if (SavedPreferences.superComputerBGNoise.toBool())
        {
            if (!Instance.sourceSuperC.isPlaying) Play(Instance.sourceSuperC, Instance.bruitSuperC, true);
        }
        else if (Instance.sourceSuperC.isPlaying)
        {
            Instance.sourceSuperC.Stop();
        }
    }
}
