using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base class for clickable world elements; subclasses override the raycast mouse hooks.
/// </summary>
public class LyokoElement : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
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

    // The pointer events that the event system sends to the element under the pointer (found on the
    // map through the RaycastForwarder's camera) call the raycast hooks.
    public void OnPointerDown(PointerEventData e) { OnMouseDownRaycast(); }
    public void OnPointerUp(PointerEventData e) { OnMouseUpRaycast(); }
    public void OnPointerEnter(PointerEventData e) { OnMouseOverRaycast(); }
    public void OnPointerExit(PointerEventData e) { OnMouseExitRaycast(); }
}
