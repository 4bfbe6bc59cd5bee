using UnityEngine;

/// <summary>
/// Base class for clickable world elements; subclasses override the raycast mouse hooks.
/// </summary>
public class LyokoElement : MonoBehaviour
{
    public string nom = "SANSNOM";
    public string nomTraduit = "SANSNOM";
    public ElementTypes elementType;

    public virtual void OnMouseDownRaycast()
    {
    }

    public virtual void OnMouseUpRaycast()
    {
    }

    public virtual void OnMouseOverRaycast()
    {
    }

    public virtual void OnMouseExitRaycast()
    {
    }
}
