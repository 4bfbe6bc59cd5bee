// Stand-in for Unity's uGUI (UnityEngine.UI): Graphic, Text, Image, RawImage, Selectable, Button.
// Not the real UI: nothing is laid out or drawn; the values are kept.
using UnityEngine.EventSystems;

namespace UnityEngine.UI;

public class Graphic : MonoBehaviour
{
    [SerializeField] Color m_Color = Color.white;
    public virtual Color color { get => m_Color; set => m_Color = value; }
    public bool raycastTarget { get; set; } = true;
}
public class MaskableGraphic : Graphic
{
    public bool maskable { get; set; } = true;
}
public class Text : MaskableGraphic
{
    [SerializeField] string m_Text = "";
    public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
    public int fontSize { get; set; } = 14;
}
public class Image : MaskableGraphic
{
    float m_FillAmount = 1f;
    public Sprite sprite { get; set; }
    public Sprite overrideSprite { get => sprite; set => sprite = value; }
    public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
    public bool preserveAspect { get; set; }
}
public class RawImage : MaskableGraphic
{
    public Texture texture { get; set; }
    public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
}
public class Selectable : MonoBehaviour
{
    public bool interactable { get; set; } = true;
    public virtual bool IsInteractable() => interactable;
    public virtual void Select() { if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
}
// OnPointerClick (left button, active, enabled, interactable) invokes onClick: EngineHost.Click
// reaches it as any IPointerClickHandler, so onClick runs once per click.
public class Button : Selectable, IPointerClickHandler
{
    public class ButtonClickedEvent : Events.UnityEvent { }
    ButtonClickedEvent m_OnClick = new();
    public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
    public virtual void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button != PointerEventData.InputButton.Left || !isActiveAndEnabled || !IsInteractable()) return;
        m_OnClick.Invoke();
    }
}
