using UnityEngine;

public static class SpriteSheet
{
    /// <summary>
    /// the sprite of that name in a sheet from Resources.LoadAll&lt;Sprite&gt;, null when missing
    /// </summary>
    public static Sprite getByName(Sprite[] sheet, string name)
    {
        if (sheet == null) return null;
        foreach (Sprite s in sheet)
        {
            if (s != null && s.name == name) return s;
        }
        return null;
    }
}
