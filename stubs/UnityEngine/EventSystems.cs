// Stand-in for Unity's uGUI event system (UnityEngine.EventSystems): pointer handler interfaces, PointerEventData,
// RaycastResult, EventSystem and the input modules. Not the real event system: EngineHost.Click / Hover / Exit
// make the pointer events and store the click as the modules' last pointer data.
using System.Collections.Generic;

namespace UnityEngine.EventSystems;

public interface IEventSystemHandler { }
public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

public struct RaycastResult
{
    public GameObject gameObject;
    public float distance;
    public bool isValid => gameObject != null;
}

public class BaseEventData
{
    public BaseEventData(EventSystem eventSystem) { }
}
public class PointerEventData : BaseEventData
{
    public enum InputButton { Left = 0, Right = 1, Middle = 2 }
    public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    public GameObject pointerEnter { get; set; }
    public GameObject pointerPress { get; set; }
    public GameObject rawPointerPress { get; set; }
    public RaycastResult pointerCurrentRaycast { get; set; }
    public RaycastResult pointerPressRaycast { get; set; }
    public bool eligibleForClick { get; set; }
    public int pointerId { get; set; }
    public Vector2 position { get; set; }
    public float clickTime { get; set; }
    public int clickCount { get; set; }
    public InputButton button { get; set; }
}

// current is the last EventSystem enabled.
public class EventSystem : MonoBehaviour
{
    public static EventSystem current { get; set; }
    public GameObject currentSelectedGameObject { get; private set; }
    public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    // True while the host hovers an object or a click's pointer data is kept.
    public bool IsPointerOverGameObject() => EngineHost.hovered != null || EngineHost.pointerSet;
    public bool IsPointerOverGameObject(int pointerId) => IsPointerOverGameObject();
    protected virtual void OnEnable() => current = this;
    protected virtual void OnDisable() { if (current == this) current = null; }
}

public abstract class BaseInputModule : MonoBehaviour
{
    protected EventSystem eventSystem => GetComponent<EventSystem>();
    public abstract void Process();
}
public abstract class PointerInputModule : BaseInputModule
{
    public const int kMouseLeftId = -1, kMouseRightId = -2, kMouseMiddleId = -3;
    protected internal Dictionary<int, PointerEventData> m_PointerData = new();
    // The pointer data stored for that id (EngineHost.Click stores id -1), or null.
    protected PointerEventData GetLastPointerEventData(int id)
    {
        PointerEventData data;
        m_PointerData.TryGetValue(id, out data);
        return data;
    }
}
public class StandaloneInputModule : PointerInputModule
{
    public override void Process() { }
}
