using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Knows which object a click or a touch hit this frame, from the input module's last pointer
/// data.
/// </summary>
public class ClickAndTouchDetective : MonoBehaviour
{
    public static ClickAndTouchDetective Instance;

    public StandaloneInputModuleCustom inputModule;

    void Awake()
    {
        Instance = this;
    }

    public bool WasObjectTouched(GameObject go)
    {
        if (!Input.GetMouseButtonDown(0) && Input.touchCount == 0)
        {
            return false;
        }
        PointerEventData data = inputModule.GetLastPointerEventDataPublic(PointerInputModule.kMouseLeftId);
        return data != null && data.pointerCurrentRaycast.gameObject == go;
    }
}
