using UnityEngine;

/// <summary>
/// Line colours of the guides on the virtual map (LyokoGuide.SetApparence).
/// </summary>
[System.Serializable]
public class ColorParameters
{
    public Color LGuideColorRed = Color.red;
    public Color LGuideColorYellow = Color.yellow;
    public Color LGuideColorGreen = Color.green;
    public Color LGuideColorWhite = Color.white;
    public Color LGuideColorBlue = Color.blue;
}
