/*
 * Exposes StandaloneInputModule's protected GetLastPointerEventData as a public method.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StandaloneInputModuleCustom : StandaloneInputModule
{
    public PointerEventData GetLastPointerEventDataPublic(int id)
    {
        return this.GetLastPointerEventData(id);
    }
}
